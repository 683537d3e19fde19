/*
 * Exposes a Java activity class to .NET by forwarding each member across JNI through the shared
 * member table _members: properties read and write Java instance fields, and virtual methods call
 * into Java. Calls also run the other way. When Java invokes one of the registered methods on an
 * object that has a managed peer, a static n_ callback finds that peer and runs the C# virtual
 * method, so a subclass can override SetRequestPermissionsListener, ShowMissingPermissionDialog or
 * VerifyPermissions. The RequestPermissions event is built on the listener setter: adding a
 * handler creates a Java-backed implementor when none is live and registers it, and onSuccess from
 * Java then raises the event. A nested invoker wraps listener objects that come from Java, so C#
 * can call OnSuccess on them.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Renveto.Widget.Gdmapkit {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='CheckPermissionsActivity']"
	[global::Android.Runtime.Register ("com/renveto/widget/gdmapkit/CheckPermissionsActivity", DoNotGenerateAcw=true)]
	public class CheckPermissionsActivity : global::Android.App.Activity {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='CheckPermissionsActivity']/field[@name='PERMISSON_REQUESTCODE']"
		[Register ("PERMISSON_REQUESTCODE")]
		public const int PermissonRequestcode = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='CheckPermissionsActivity']/field[@name='havaPermissions']"
		[Register ("havaPermissions")]
		public bool HavaPermissions {
			// Each get reads the Java instance field over JNI, with no managed cache. The key
			// "havaPermissions.Z" gives the field name and its JNI type code Z (boolean). Both
			// must match the Java declaration or the field lookup fails.
			get {
				return _members.InstanceFields.GetBooleanValue ("havaPermissions.Z", this);
			}
			set {
				// Writes straight into the Java field, so Java code sees the new value at once.
				_members.InstanceFields.SetValue ("havaPermissions.Z", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='CheckPermissionsActivity']/field[@name='isNeedCheck']"
		[Register ("isNeedCheck")]
		public bool IsNeedCheck {
			get {
				// Same pattern as HavaPermissions: a live boolean field read on every access.
				return _members.InstanceFields.GetBooleanValue ("isNeedCheck.Z", this);
			}
			set {
				// No managed copy is kept; the Java field is the only storage.
				_members.InstanceFields.SetValue ("isNeedCheck.Z", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='CheckPermissionsActivity']/field[@name='needPermissions']"
		[Register ("needPermissions")]
		protected global::System.Collections.Generic.IList<string> NeedPermissions {
			get {
				// Each read fetches the Java String[] field and builds a managed list from it.
				// TransferLocalRef hands the local reference from the field read over to
				// FromJniHandle, so it is released there rather than here.
				return global::Android.Runtime.JavaArray<string>.FromJniHandle (_members.InstanceFields.GetObjectValue ("needPermissions.[Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Converts the list to a new Java String[] and stores it in the field. The local
				// reference to the array is then deleted in finally, even if SetValue throws; the
				// field keeps its own reference, so deleting the local one does not affect the
				// stored array.
				IntPtr __dest = global::Android.Runtime.JavaArray<string>.ToLocalJniHandle (value);try { _members.InstanceFields.SetValue ("needPermissions.[Ljava/lang/String;", this, new JniObjectReference (__dest)); } finally {
					JNIEnv.DeleteLocalRef (__dest);
				}
			}
		}

		/// <summary>
		/// One table per class that caches the JNI class handle and the field and method IDs looked
		/// up by the string keys used throughout. Every field accessor, constructor and invocation
		/// below goes through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/gdmapkit/CheckPermissionsActivity", typeof (CheckPermissionsActivity));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, identifies the Java class and managed type this binding
		/// maps. The runtime compares these against an instance's actual type when deciding how to
		/// dispatch calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java instance. The transfer value says whether
		/// this peer takes ownership of the passed reference.
		/// </summary>
		protected CheckPermissionsActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='CheckPermissionsActivity']/constructor[@name='CheckPermissionsActivity' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe CheckPermissionsActivity () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already bound, for example through a derived constructor, no
			// second Java instance is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = null;
				// Construction runs in two steps around SetHandle. StartCreateInstance yields a
				// Java object for the runtime type from GetType(), which is a subclass when called
				// from a derived type. SetHandle binds it to this peer, and FinishCreateInstance
				// then completes construction with the ()V signature.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Marshal delegate made on the first request by the getter below and reused afterwards.
		/// The Register attribute on SetRequestPermissionsListener names that getter, which is how
		/// Java calls reach n_SetRequestPermissionsListener.
		/// </summary>
		static Delegate cb_setRequestPermissionsListener_Lcom_renveto_widget_gdmapkit_CheckPermissionsActivity_RequestPermissionsListener_;
#pragma warning disable 0169
		static Delegate GetSetRequestPermissionsListener_Lcom_renveto_widget_gdmapkit_CheckPermissionsActivity_RequestPermissionsListener_Handler ()
		{
			if (cb_setRequestPermissionsListener_Lcom_renveto_widget_gdmapkit_CheckPermissionsActivity_RequestPermissionsListener_ == null)
				cb_setRequestPermissionsListener_Lcom_renveto_widget_gdmapkit_CheckPermissionsActivity_RequestPermissionsListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetRequestPermissionsListener_Lcom_renveto_widget_gdmapkit_CheckPermissionsActivity_RequestPermissionsListener_);
			return cb_setRequestPermissionsListener_Lcom_renveto_widget_gdmapkit_CheckPermissionsActivity_RequestPermissionsListener_;
		}

		/// <summary>
		/// Both handles are resolved to managed objects with DoNotTransfer, because the references
		/// belong to the JNI caller; then the virtual C# method runs.
		/// </summary>
		static void n_SetRequestPermissionsListener_Lcom_renveto_widget_gdmapkit_CheckPermissionsActivity_RequestPermissionsListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_mRequestPermissionsListener)
		{
			global::Com.Renveto.Widget.Gdmapkit.CheckPermissionsActivity __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Gdmapkit.CheckPermissionsActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Renveto.Widget.Gdmapkit.CheckPermissionsActivity.IRequestPermissionsListener mRequestPermissionsListener = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Gdmapkit.CheckPermissionsActivity.IRequestPermissionsListener> (native_mRequestPermissionsListener, JniHandleOwnership.DoNotTransfer);
			__this.SetRequestPermissionsListener (mRequestPermissionsListener);
		}
#pragma warning restore 0169

		static Delegate cb_showMissingPermissionDialog;
#pragma warning disable 0169
		static Delegate GetShowMissingPermissionDialogHandler ()
		{
			// Same lazy one-time delegate creation as for the listener setter.
			if (cb_showMissingPermissionDialog == null)
				cb_showMissingPermissionDialog = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ShowMissingPermissionDialog);
			return cb_showMissingPermissionDialog;
		}

		static void n_ShowMissingPermissionDialog (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the existing managed peer without taking ownership of the caller's
			// reference, then runs the override.
			global::Com.Renveto.Widget.Gdmapkit.CheckPermissionsActivity __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Gdmapkit.CheckPermissionsActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowMissingPermissionDialog ();
		}
#pragma warning restore 0169

		static Delegate cb_verifyPermissions_arrayI;
#pragma warning disable 0169
		static Delegate GetVerifyPermissions_arrayIHandler ()
		{
			// Uses the PPL_Z signature: two pointers, one object argument and a boolean result.
			if (cb_verifyPermissions_arrayI == null)
				cb_verifyPermissions_arrayI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_VerifyPermissions_arrayI);
			return cb_verifyPermissions_arrayI;
		}

		static bool n_VerifyPermissions_arrayI (IntPtr jnienv, IntPtr native__this, IntPtr native_grantResults)
		{
			global::Com.Renveto.Widget.Gdmapkit.CheckPermissionsActivity __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Gdmapkit.CheckPermissionsActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java int[] is copied into a new managed array before the override runs.
			// Afterwards its contents are copied back, so changes the override makes reach the
			// Java caller's array. The copy-back is skipped when no array came in.
			int[] grantResults = (int[]) JNIEnv.GetArray (native_grantResults, JniHandleOwnership.DoNotTransfer, typeof (int));
			bool __ret = __this.VerifyPermissions (grantResults);
			if (grantResults != null)
				JNIEnv.CopyArray (grantResults, native_grantResults);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='CheckPermissionsActivity']/method[@name='setRequestPermissionsListener' and count(parameter)=1 and parameter[1][@type='com.renveto.widget.gdmapkit.CheckPermissionsActivity.RequestPermissionsListener']]"
		[Register ("setRequestPermissionsListener", "(Lcom/renveto/widget/gdmapkit/CheckPermissionsActivity$RequestPermissionsListener;)V", "GetSetRequestPermissionsListener_Lcom_renveto_widget_gdmapkit_CheckPermissionsActivity_RequestPermissionsListener_Handler")]
		public virtual unsafe void SetRequestPermissionsListener (global::Com.Renveto.Widget.Gdmapkit.CheckPermissionsActivity.IRequestPermissionsListener mRequestPermissionsListener)
		{
			const string __id = "setRequestPermissionsListener.(Lcom/renveto/widget/gdmapkit/CheckPermissionsActivity$RequestPermissionsListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener is sent to Java as a null reference. Any other listener is cast
				// to Java.Lang.Object so its Handle can be passed, and the cast throws if the
				// listener is not one.
				__args [0] = new JniArgumentValue (mRequestPermissionsListener == null ? IntPtr.Zero : ((global::Java.Lang.Object) mRequestPermissionsListener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener's managed peer reachable until the Java call has returned, so
				// its handle stays valid for the whole call.
				global::System.GC.KeepAlive (mRequestPermissionsListener);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='CheckPermissionsActivity']/method[@name='showMissingPermissionDialog' and count(parameter)=0]"
		[Register ("showMissingPermissionDialog", "()V", "GetShowMissingPermissionDialogHandler")]
		public virtual unsafe void ShowMissingPermissionDialog ()
		{
			const string __id = "showMissingPermissionDialog.()V";
			try {
				// No arguments, so the argument pointer is null.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='CheckPermissionsActivity']/method[@name='verifyPermissions' and count(parameter)=1 and parameter[1][@type='int[]']]"
		[Register ("verifyPermissions", "([I)Z", "GetVerifyPermissions_arrayIHandler")]
		public virtual unsafe bool VerifyPermissions (int[] grantResults)
		{
			// The managed array is copied into a new Java int[] before the call. In finally, the
			// Java array's contents are copied back into grantResults, so changes Java makes are
			// visible to the caller. Example: passing {0, -1} where Java sets the second element
			// to 0 leaves grantResults as {0, 0}.
			IntPtr native_grantResults = JNIEnv.NewArray (grantResults);
			const string __id = "verifyPermissions.([I)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_grantResults);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Copy-back and deletion of the Java array happen only when a managed array was
				// passed in.
				if (grantResults != null) {
					JNIEnv.CopyArray (native_grantResults, grantResults);
					JNIEnv.DeleteLocalRef (native_grantResults);
				}
				// Keeps grantResults reachable until the copy-back has finished.
				global::System.GC.KeepAlive (grantResults);
			}
		}

		/// <summary>
		/// Factory handed to EventHelper. It creates the Java-backed listener with this activity as
		/// the sender, and runs only when no live implementor exists.
		/// </summary>
		IRequestPermissionsListenerImplementor __CreateIRequestPermissionsListenerImplementor ()
		{
			return new IRequestPermissionsListenerImplementor (this);
		}
		/// <summary>
		/// Held weakly, so this activity does not by itself keep the implementor alive. EventHelper
		/// reuses the target while it still exists and creates a new one otherwise.
		/// </summary>
		WeakReference weak_implementor_SetRequestPermissionsListener;
		public event EventHandler RequestPermissions {
			add {
				// Adds value to the implementor's Handler. When no implementor is live, it first
				// creates one and registers it with Java through SetRequestPermissionsListener.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Renveto.Widget.Gdmapkit.CheckPermissionsActivity.IRequestPermissionsListener, CheckPermissionsActivity.IRequestPermissionsListenerImplementor>(
						ref weak_implementor_SetRequestPermissionsListener,
						__CreateIRequestPermissionsListenerImplementor,
						SetRequestPermissionsListener,
						(__h) => __h.Handler += value);
			}
			remove {
				// Removes value from Handler. When __IsEmpty reports that no handlers remain, the
				// Java listener is cleared by calling SetRequestPermissionsListener(null).
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Renveto.Widget.Gdmapkit.CheckPermissionsActivity.IRequestPermissionsListener, CheckPermissionsActivity.IRequestPermissionsListenerImplementor>(
						ref weak_implementor_SetRequestPermissionsListener,
						CheckPermissionsActivity.IRequestPermissionsListenerImplementor.__IsEmpty,
						(__v) => SetRequestPermissionsListener (null),
						(__h) => __h.Handler -= value);
			}
		}
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='CheckPermissionsActivity']/interface[@name='CheckPermissionsActivity.RequestPermissionsListener']"
		[Register ("com/renveto/widget/gdmapkit/CheckPermissionsActivity$RequestPermissionsListener", "", "Com.Renveto.Widget.Gdmapkit.CheckPermissionsActivity/IRequestPermissionsListenerInvoker")]
		public interface IRequestPermissionsListener : IJavaObject, IDisposable, global::Java.Interop.IJavaPeerable {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='CheckPermissionsActivity']/interface[@name='CheckPermissionsActivity.RequestPermissionsListener']/method[@name='onSuccess' and count(parameter)=0]"
			[Register ("onSuccess", "()V", "GetOnSuccessHandler:Com.Renveto.Widget.Gdmapkit.CheckPermissionsActivity/IRequestPermissionsListenerInvoker, Shared.Droid.QualaZo")]
			void OnSuccess ();

		}

		/// <summary>
		/// Wraps a Java object that implements the listener interface but has no managed peer, so
		/// C# code can call OnSuccess on it. The interface's Register attribute names this type as
		/// its invoker.
		/// </summary>
		[global::Android.Runtime.Register ("com/renveto/widget/gdmapkit/CheckPermissionsActivity$RequestPermissionsListener", DoNotGenerateAcw=true)]
		internal class IRequestPermissionsListenerInvoker : global::Java.Lang.Object, IRequestPermissionsListener {

			/// <summary>
			/// Keyed to the Java interface rather than to the activity class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/gdmapkit/CheckPermissionsActivity$RequestPermissionsListener", typeof (IRequestPermissionsListenerInvoker));

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Returns the per-instance class_ref field declared below, which holds the wrapped
			/// object's concrete Java class rather than the interface.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			IntPtr class_ref;

			/// <summary>
			/// Returns the managed peer for the handle: an existing one, or a new wrapper,
			/// depending on the runtime's registry.
			/// </summary>
			public static IRequestPermissionsListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IRequestPermissionsListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor takes the handle. It throws InvalidCastException
			/// naming the object's Java class when that object does not implement the listener
			/// interface.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.renveto.widget.gdmapkit.CheckPermissionsActivity.RequestPermissionsListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference once and zeroes it, so a second Dispose does not
			/// delete it again.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IRequestPermissionsListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Stores the concrete class as a global reference, because the local reference
				// from GetObjectClass is only valid in the current native frame. OnSuccess looks
				// up its method ID from this class.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_onSuccess;
#pragma warning disable 0169
			static Delegate GetOnSuccessHandler ()
			{
				if (cb_onSuccess == null)
					cb_onSuccess = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnSuccess);
				return cb_onSuccess;
			}

			/// <summary>
			/// Runs when Java calls onSuccess on a managed implementation of the interface, and
			/// forwards to that object's OnSuccess.
			/// </summary>
			static void n_OnSuccess (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Renveto.Widget.Gdmapkit.CheckPermissionsActivity.IRequestPermissionsListener __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Gdmapkit.CheckPermissionsActivity.IRequestPermissionsListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnSuccess ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cached per instance after the first call. It is resolved against the
			/// concrete class, so the Java object's own onSuccess implementation runs.
			/// </summary>
			IntPtr id_onSuccess;
			public unsafe void OnSuccess ()
			{
				if (id_onSuccess == IntPtr.Zero)
					id_onSuccess = JNIEnv.GetMethodID (class_ref, "onSuccess", "()V");
				JNIEnv.CallVoidMethod  (Handle, id_onSuccess);
			}

		}

		/// <summary>
		/// Java-visible listener whose onSuccess is routed to OnSuccess below. It raises Handler
		/// with the stored sender, which is the activity that created it.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/renveto/widget/gdmapkit/CheckPermissionsActivity_RequestPermissionsListenerImplementor")]
		internal sealed class IRequestPermissionsListenerImplementor : global::Java.Lang.Object, IRequestPermissionsListener {
			object sender;

			/// <summary>
			/// Creates its Java counterpart with the ()V constructor in two steps around the base
			/// constructor, then keeps the sender for event raising.
			/// </summary>
			public IRequestPermissionsListenerImplementor (object sender) :
				base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/renveto/widget/gdmapkit/CheckPermissionsActivity_RequestPermissionsListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

#pragma warning disable 0169
			public EventHandler Handler;
#pragma warning restore 0169

			public void OnSuccess ()
			{
				// Copied to a local first, so a handler removed between the null check and the
				// call cannot cause a NullReferenceException.
				var __h = Handler;
				if (__h != null)
					__h (sender, new EventArgs ());
			}

			/// <summary>
			/// Called by EventHelper after a removal. True means no handlers remain, which leads
			/// the activity to clear its Java listener.
			/// </summary>
			internal static bool __IsEmpty (IRequestPermissionsListenerImplementor value)
			{
				return value.Handler == null;
			}
		}
	}
}
