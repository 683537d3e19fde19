/*
 * Connects a Java listener interface that has one onDismiss(Object) method to .NET.
 * IOnDismissListenerInvoker checks that a wrapped Java object implements the interface and
 * forwards managed OnDismiss calls to it through a lazily cached method id. The static n_OnDismiss
 * callback handles calls from Java by finding the managed listener and passing it the argument
 * wrapped as Java.Lang.Object. IOnDismissListenerImplementor gives a .NET event handler a Java
 * peer and raises DismissEventArgs with the stored sender on each call.
 */
using System;
using Android.Runtime;

namespace Com.Renveto.Widget.Pickerview.Listener
{
	[global::Android.Runtime.Register ("com/renveto/widget/pickerview/listener/OnDismissListener", DoNotGenerateAcw=true)]
	internal class IOnDismissListenerInvoker : global::Java.Lang.Object, global::Com.Renveto.Widget.Pickerview.Listener.IOnDismissListener {
		/// <summary>
		/// Used only by Validate to test incoming handles. Method lookups go through the instance's
		/// class_ref.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/renveto/widget/pickerview/listener/OnDismissListener");

		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/renveto/widget/pickerview/listener/OnDismissListener", typeof (IOnDismissListenerInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static IOnDismissListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Listener.IOnDismissListener> (handle, transfer);
		}

		/// <summary>
		/// Called before the base constructor takes the handle, so a mismatched object fails with
		/// InvalidCastException before any wrapper is built.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.renveto.widget.pickerview.listener.OnDismissListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Frees the global class reference exactly once. The zeroed field makes any repeated
			// Dispose a no-op for this reference.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IOnDismissListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// A global reference keeps the object's concrete class valid across JNI frames for
			// later GetMethodID calls. The local one from GetObjectClass is released right away.
			var jniClass = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (jniClass);
			JNIEnv.DeleteLocalRef (jniClass);
		}

#pragma warning disable 0169
		static Delegate cb_onDismiss_Ljava_lang_Object_;
		static Delegate GetOnDismiss_Ljava_lang_Object_Handler ()
		{
			// Built lazily on the first request and then reused, so one delegate instance serves
			// every registration.
			if (cb_onDismiss_Ljava_lang_Object_ == null)
				cb_onDismiss_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnDismiss_Ljava_lang_Object_);
			return cb_onDismiss_Ljava_lang_Object_;
		}

		static void n_OnDismiss_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renveto.Widget.Pickerview.Listener.IOnDismissListener __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Listener.IOnDismissListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument is wrapped as a plain Java.Lang.Object without taking ownership of the
			// caller's reference.
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnDismiss (p0);
		}
#pragma warning restore 0169

		IntPtr id_onDismiss_Ljava_lang_Object_;
		public unsafe void OnDismiss (global::Java.Lang.Object p0)
		{
			// Resolved against class_ref on first use and cached for the lifetime of this wrapper.
			if (id_onDismiss_Ljava_lang_Object_ == IntPtr.Zero)
				id_onDismiss_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "onDismiss", "(Ljava/lang/Object;)V");
			JValue* __args = stackalloc JValue [1];
			// A null argument becomes a Java null.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : p0.Handle);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onDismiss_Ljava_lang_Object_, __args);
		}
	}

	public class DismissEventArgs : global::System.EventArgs
	{

		public DismissEventArgs (global::Java.Lang.Object p0)
		{
			this.p0 = p0;
		}

		global::Java.Lang.Object p0;
		public global::Java.Lang.Object P0 {
			get { return p0; }
		}
	}

	[global::Android.Runtime.Register ("mono/com/renveto/widget/pickerview/listener/OnDismissListenerImplementor")]
	internal sealed class IOnDismissListenerImplementor
		: global::Java.Lang.Object, IOnDismissListener
	{

		object sender;

		public IOnDismissListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/renveto/widget/pickerview/listener/OnDismissListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			// Completes construction by running the Java "()V" constructor on the freshly
			// allocated peer.
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle,
						"()V");
			this.sender = sender;
		}

		public global::System.EventHandler<DismissEventArgs> Handler;

		public void OnDismiss (global::Java.Lang.Object p0)
		{
			// Reading Handler once into a local guards against it being cleared between the null
			// check and the invocation.
			var __h = Handler;
			if (__h != null)
				__h (sender, new DismissEventArgs (p0));
		}

		/// <summary>
		/// True when the Handler field is null. A null value argument throws.
		/// </summary>
		internal static bool __IsEmpty (IOnDismissListenerImplementor value)
		{
			return value.Handler == null;
		}
	}

}
