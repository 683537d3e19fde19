/*
 * Exposes a Java View subclass that implements ILockView to .NET. It forwards the constructors,
 * the View property, Init and four argument-less finger methods across JNI through _members. Each
 * method is also registered for the reverse direction: when Java calls it on an object with a
 * managed peer, a static n_ callback finds that peer and runs the C# virtual member, so a subclass
 * can override it. InterfaceConsts holds four integer codes, 0 to 3, as compile-time constants.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Renveto.Widget.Gesturelock {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renveto.widget.gesturelock']/class[@name='SolidLockView']"
	[global::Android.Runtime.Register ("com/renveto/widget/gesturelock/SolidLockView", DoNotGenerateAcw=true)]
	public class SolidLockView : global::Android.Views.View, global::Com.Renveto.Widget.Gesturelock.ILockView {
		/// <summary>
		/// Marshal delegate for getView, made on the first request and reused afterwards.
		/// </summary>
		static Delegate cb_getView;
#pragma warning disable 0169
		static Delegate GetGetViewHandler ()
		{
			if (cb_getView == null)
				cb_getView = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetView);
			return cb_getView;
		}

		static IntPtr n_GetView (IntPtr jnienv, IntPtr native__this)
		{
			// Unlike the other callbacks, this one returns an object. The managed View is turned
			// into a new local JNI reference, which is handed to the Java caller.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Gesturelock.SolidLockView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).View);
		}
#pragma warning restore 0169

		/// <summary>
		/// One per-class table that caches the class handle and the method IDs for the keys used
		/// below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/gesturelock/SolidLockView", typeof (SolidLockView));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, identifies the Java class and managed type this binding
		/// maps, for the runtime's dispatch decisions.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java view, with transfer deciding ownership of
		/// the passed reference.
		/// </summary>
		protected SolidLockView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe SolidLockView (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Stops here if a Java object is already bound, for example through a derived
			// constructor.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context is sent to Java as a null reference.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Creation runs in two steps around SetHandle, so the Java object is bound to this
				// peer before FinishCreateInstance runs the (Context) constructor.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			} finally {
				// Keeps the context's managed peer reachable until the Java constructor has
				// returned.
				global::System.GC.KeepAlive (context);
			}
		}

		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe SolidLockView (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the one-argument constructor.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Either argument may be null; each is sent as a null reference.
				__args [1] = new JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
				// Same two-step creation, using the (Context, AttributeSet) signature.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (context);
				// Both arguments stay reachable until construction has finished.
				global::System.GC.KeepAlive (attrs);
			}
		}

		static Delegate cb_init_Landroid_content_Context_;
#pragma warning disable 0169
		static Delegate GetInit_Landroid_content_Context_Handler ()
		{
			// Uses the PPL_V signature: one object argument and no result.
			if (cb_init_Landroid_content_Context_ == null)
				cb_init_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Init_Landroid_content_Context_);
			return cb_init_Landroid_content_Context_;
		}

		static void n_Init_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			// Both handles are resolved with DoNotTransfer, because the references belong to the
			// JNI caller.
			global::Com.Renveto.Widget.Gesturelock.SolidLockView __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Gesturelock.SolidLockView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			__this.Init (context);
		}
#pragma warning restore 0169

		public virtual unsafe global::Android.Views.View View {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.gesturelock']/class[@name='SolidLockView']/method[@name='getView' and count(parameter)=0]"
			[Register ("getView", "()Landroid/view/View;", "GetGetViewHandler")]
			get {
				// Each read calls Java getView. TransferLocalRef hands the returned local
				// reference to GetObject, which reuses an existing managed peer when there is one.
				const string __id = "getView.()Landroid/view/View;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.gesturelock']/class[@name='SolidLockView']/method[@name='init' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("init", "(Landroid/content/Context;)V", "GetInit_Landroid_content_Context_Handler")]
		public virtual unsafe void Init (global::Android.Content.Context context)
		{
			const string __id = "init.(Landroid/content/Context;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context is sent as a null reference, as in the constructors.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the context alive until the Java call returns.
				global::System.GC.KeepAlive (context);
			}
		}

		static Delegate cb_onFingerTouch;
#pragma warning disable 0169
		static Delegate GetOnFingerTouchHandler ()
		{
			// The four finger callbacks share the PP_V signature, with no arguments and no result.
			// Each delegate is created once and reused.
			if (cb_onFingerTouch == null)
				cb_onFingerTouch = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnFingerTouch);
			return cb_onFingerTouch;
		}

		static void n_OnFingerTouch (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the managed peer for the calling Java object and runs its override.
			global::Com.Renveto.Widget.Gesturelock.SolidLockView __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Gesturelock.SolidLockView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnFingerTouch ();
		}
#pragma warning restore 0169

		static Delegate cb_onFingerUpMatched;
#pragma warning disable 0169
		static Delegate GetOnFingerUpMatchedHandler ()
		{
			// Same lazy one-time creation as the other callbacks.
			if (cb_onFingerUpMatched == null)
				cb_onFingerUpMatched = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnFingerUpMatched);
			return cb_onFingerUpMatched;
		}

		static void n_OnFingerUpMatched (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renveto.Widget.Gesturelock.SolidLockView __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Gesturelock.SolidLockView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnFingerUpMatched ();
		}
#pragma warning restore 0169

		static Delegate cb_onFingerUpUnmatched;
#pragma warning disable 0169
		static Delegate GetOnFingerUpUnmatchedHandler ()
		{
			// Same lazy one-time creation as the other callbacks.
			if (cb_onFingerUpUnmatched == null)
				cb_onFingerUpUnmatched = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnFingerUpUnmatched);
			return cb_onFingerUpUnmatched;
		}

		static void n_OnFingerUpUnmatched (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renveto.Widget.Gesturelock.SolidLockView __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Gesturelock.SolidLockView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnFingerUpUnmatched ();
		}
#pragma warning restore 0169

		static Delegate cb_onNoFinger;
#pragma warning disable 0169
		static Delegate GetOnNoFingerHandler ()
		{
			// Same lazy one-time creation as the other callbacks.
			if (cb_onNoFinger == null)
				cb_onNoFinger = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnNoFinger);
			return cb_onNoFinger;
		}

		static void n_OnNoFinger (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renveto.Widget.Gesturelock.SolidLockView __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Gesturelock.SolidLockView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnNoFinger ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.gesturelock']/class[@name='SolidLockView']/method[@name='onFingerTouch' and count(parameter)=0]"
		[Register ("onFingerTouch", "()V", "GetOnFingerTouchHandler")]
		public virtual unsafe void OnFingerTouch ()
		{
			const string __id = "onFingerTouch.()V";
			try {
				// Passes a null argument pointer, since the Java method takes no arguments.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.gesturelock']/class[@name='SolidLockView']/method[@name='onFingerUpMatched' and count(parameter)=0]"
		[Register ("onFingerUpMatched", "()V", "GetOnFingerUpMatchedHandler")]
		public virtual unsafe void OnFingerUpMatched ()
		{
			const string __id = "onFingerUpMatched.()V";
			try {
				// Same argument-less call as OnFingerTouch.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.gesturelock']/class[@name='SolidLockView']/method[@name='onFingerUpUnmatched' and count(parameter)=0]"
		[Register ("onFingerUpUnmatched", "()V", "GetOnFingerUpUnmatchedHandler")]
		public virtual unsafe void OnFingerUpUnmatched ()
		{
			const string __id = "onFingerUpUnmatched.()V";
			try {
				// Same argument-less call as OnFingerTouch.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.gesturelock']/class[@name='SolidLockView']/method[@name='onNoFinger' and count(parameter)=0]"
		[Register ("onNoFinger", "()V", "GetOnNoFingerHandler")]
		public virtual unsafe void OnNoFinger ()
		{
			const string __id = "onNoFinger.()V";
			try {
				// Same argument-less call as OnFingerTouch.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// NoFinger is 0, and FingerTouch, FingerUpMatched and FingerUpUnMatched are 1, 2 and 3. As
		/// C# consts they are fixed into calling code at build time and are not read from Java.
		/// </summary>
		public static class InterfaceConsts {

			// The following are fields from: com.renveto.widget.gesturelock.SolidLockView

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.widget.gesturelock']/class[@name='SolidLockView']/field[@name='FINGER_TOUCH']"
			[Register ("FINGER_TOUCH")]
			public const int FingerTouch = (int) 1;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.widget.gesturelock']/class[@name='SolidLockView']/field[@name='FINGER_UP_MATCHED']"
			[Register ("FINGER_UP_MATCHED")]
			public const int FingerUpMatched = (int) 2;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.widget.gesturelock']/class[@name='SolidLockView']/field[@name='FINGER_UP_UN_MATCHED']"
			[Register ("FINGER_UP_UN_MATCHED")]
			public const int FingerUpUnMatched = (int) 3;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.widget.gesturelock']/class[@name='SolidLockView']/field[@name='NO_FINGER']"
			[Register ("NO_FINGER")]
			public const int NoFinger = (int) 0;
		}
	}
}
