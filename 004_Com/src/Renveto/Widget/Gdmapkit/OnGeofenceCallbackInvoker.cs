/*
 * Wraps a Java object that implements the OnGeofenceCallback interface so managed code can call
 * it, and lets managed implementations of the interface receive calls from Java. Managed-to-Java
 * calls look up the method on the object's own runtime class, which is held as a per-instance
 * global reference from construction until Dispose. Java-to-managed calls arrive through the
 * cached static delegate and are dispatched to the managed implementation.
 */
using System;
using System.Text;
using Android.Runtime;

namespace Com.Renveto.Widget.Gdmapkit
{
	// Metadata.xml XPath interface reference: path="*[@package='com.renveto.widget.gdmapkit']/interface[@name='OnGeofenceCallback']"
	[global::Android.Runtime.Register("com/renveto/widget/gdmapkit/OnGeofenceCallback", DoNotGenerateAcw=true)]
	internal class IOnGeofenceCallbackInvoker : global::Java.Lang.Object, Com.Renveto.Widget.Gdmapkit.IOnGeofenceCallback {
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/gdmapkit/OnGeofenceCallback", typeof (IOnGeofenceCallbackInvoker));

		/// <summary>
		/// Global reference to the wrapped object's actual Java class, not the interface. It stays
		/// valid beyond the current local frame and is freed in Dispose.
		/// </summary>
		IntPtr class_ref;

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static Com.Renveto.Widget.Gdmapkit.IOnGeofenceCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Gdmapkit.IOnGeofenceCallback> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor, so a handle of the wrong type is rejected with
		/// InvalidCastException before any wrapper is made.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.renveto.widget.gdmapkit.OnGeofenceCallback"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Frees the class reference once and then zeroes it, so a second Dispose does not
			// delete it again.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IOnGeofenceCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference; it is promoted to a global one and the
			// local one is deleted at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_OnSaveCallback_DDFLjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnSaveCallback_DDFLjava_lang_String_Handler ()
		{
			if (cb_OnSaveCallback_DDFLjava_lang_String_ == null)
				cb_OnSaveCallback_DDFLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPDDFL_V) n_OnSaveCallback_DDFLjava_lang_String_);
			return cb_OnSaveCallback_DDFLjava_lang_String_;
		}

		/// <summary>
		/// Entry point when Java calls OnSaveCallback on an object backed by a managed
		/// implementation. The doubles and the float pass through, and only the string needs
		/// converting.
		/// </summary>
		static void n_OnSaveCallback_DDFLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, double p0, double p1, float p2, IntPtr native_p3)
		{
			Com.Renveto.Widget.Gdmapkit.IOnGeofenceCallback __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Gdmapkit.IOnGeofenceCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.OnSaveCallback (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		IntPtr id_OnSaveCallback_DDFLjava_lang_String_;
		public unsafe void OnSaveCallback (double p0, double p1, float p2, string p3)
		{
			// The method ID is looked up once per instance against its runtime class and cached in
			// the field above.
			if (id_OnSaveCallback_DDFLjava_lang_String_ == IntPtr.Zero)
				id_OnSaveCallback_DDFLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "OnSaveCallback", "(DDFLjava/lang/String;)V");
			IntPtr native_p3 = JNIEnv.NewString (p3);
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (native_p3);
			JNIEnv.CallVoidMethod (Handle, id_OnSaveCallback_DDFLjava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p3);
		}

	}
}
