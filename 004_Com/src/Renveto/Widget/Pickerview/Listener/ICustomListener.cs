/*
 * Connects a Java listener interface that has one customLayout(View) method to .NET, in both
 * directions. ICustomListenerInvoker wraps a Java object that implements the interface and
 * forwards managed CustomLayout calls to it through a method id cached on the object's own class.
 * When Java calls a managed implementation, the static n_CustomLayout callback finds the managed
 * peer and calls its CustomLayout. ICustomListenerImplementor creates its own Java peer and turns
 * each customLayout call into an EventHandler<CustomEventArgs> invocation carrying the stored
 * sender.
 */
using System;
using Android.Runtime;

namespace Com.Renveto.Widget.Pickerview.Listener
{
	[global::Android.Runtime.Register ("com/renveto/widget/pickerview/listener/CustomListener", DoNotGenerateAcw=true)]
	internal class ICustomListenerInvoker : global::Java.Lang.Object, global::Com.Renveto.Widget.Pickerview.Listener.ICustomListener {
		/// <summary>
		/// Resolved once, when the type is first used. Validate checks incoming handles against it,
		/// while method calls use the per-instance class_ref instead.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/renveto/widget/pickerview/listener/CustomListener");

		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/renveto/widget/pickerview/listener/CustomListener", typeof (ICustomListenerInvoker));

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

		public static ICustomListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Listener.ICustomListener> (handle, transfer);
		}

		/// <summary>
		/// Validate runs as the argument to the base constructor. A handle of the wrong Java type
		/// therefore throws InvalidCastException before the wrapper takes ownership of it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.renveto.widget.pickerview.listener.CustomListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Releases the global class reference made in the constructor. Zeroing the field lets
			// a second Dispose skip the delete.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ICustomListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Takes the runtime class of the wrapped object rather than the interface. It is
			// promoted to a global reference so it outlives the current JNI frame, and the
			// temporary local reference is then freed.
			var jniClass = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (jniClass);
			JNIEnv.DeleteLocalRef (jniClass);
		}

#pragma warning disable 0169
		static Delegate cb_customLayout_Landroid_view_View_;
		static Delegate GetCustomLayout_Landroid_view_View_Handler ()
		{
			// The delegate is built on the first request and kept in a static field, so each later
			// request returns that same instance.
			if (cb_customLayout_Landroid_view_View_ == null)
				cb_customLayout_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_CustomLayout_Landroid_view_View_);
			return cb_customLayout_Landroid_view_View_;
		}

		static void n_CustomLayout_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer is used because both references belong to the calling Java frame and
			// must not be freed here.
			global::Com.Renveto.Widget.Pickerview.Listener.ICustomListener __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Listener.ICustomListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CustomLayout (p0);
		}
#pragma warning restore 0169

		IntPtr id_customLayout_Landroid_view_View_;
		public unsafe void CustomLayout (global::Android.Views.View p0)
		{
			// The method id is looked up on the first call and reused on every later one.
			if (id_customLayout_Landroid_view_View_ == IntPtr.Zero)
				id_customLayout_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "customLayout", "(Landroid/view/View;)V");
			JValue* __args = stackalloc JValue [1];
			// A null view is passed to Java as a null reference.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_customLayout_Landroid_view_View_, __args);
		}
	}

	public class CustomEventArgs : global::System.EventArgs
	{

		public CustomEventArgs (global::Android.Views.View p0)
		{
			this.p0 = p0;
		}

		global::Android.Views.View p0;
		public global::Android.Views.View P0 {
			get { return p0; }
		}
	}

	[global::Android.Runtime.Register ("mono/com/renveto/widget/pickerview/listener/CustomListenerImplementor")]
	internal sealed class ICustomListenerImplementor
		: global::Java.Lang.Object, ICustomListener
	{

		object sender;

		public ICustomListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/renveto/widget/pickerview/listener/CustomListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			// Runs the Java no-argument constructor on the peer that the base call allocated.
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle,
						"()V");
			this.sender = sender;
		}

		public global::System.EventHandler<CustomEventArgs> Handler;

		public void CustomLayout (global::Android.Views.View p0)
		{
			// The delegate is copied first, so a handler removed between the check and the call
			// cannot leave a null delegate to invoke.
			var __h = Handler;
			if (__h != null)
				__h (sender, new CustomEventArgs (p0));
		}

		/// <summary>
		/// Reports whether no handler is attached. The value must not be null, or reading Handler
		/// throws.
		/// </summary>
		internal static bool __IsEmpty (ICustomListenerImplementor value)
		{
			return value.Handler == null;
		}
	}

}
