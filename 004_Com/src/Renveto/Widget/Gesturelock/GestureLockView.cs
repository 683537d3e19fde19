/*
 * Exposes a Java gesture-lock layout to managed Android code. Each setter and resetGesture is
 * forwarded across JNI to the Java object, and the Java listener callbacks come back out as .NET
 * events. Outgoing calls put their arguments in a stack-allocated JNI buffer and invoke the Java
 * method by name and signature through the shared peer-member table. Incoming calls arrive in the
 * static n_ handlers, which find the managed peer for the Java this and call the matching virtual
 * method, so managed subclasses can override it. Each listener interface has two classes: an
 * invoker, which wraps a Java implementation, and an implementor, a Java-visible object that
 * raises the C# events. The events share one implementor per listener type and register it on the
 * view or clear it.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Renveto.Widget.Gesturelock {

	/// <summary>
	/// DoNotGenerateAcw tells the build not to emit a Java wrapper class for this type, because it
	/// binds to the existing Java class named here.
	/// </summary>
	[Register ("com/renveto/widget/gesturelock/GestureLockView", DoNotGenerateAcw = true)]
	public class GestureLockView : Android.Widget.RelativeLayout {

		/// <summary>
		/// Copied by value from the Java constant rather than read through JNI, so it is fixed at
		/// build time. Code compiled against it keeps this number even if the Java constant
		/// changes.
		/// </summary>
		[Register ("RESET_MODE")]
		public const int ResetMode = 0;

		[Register ("VERIFY_MODE")]
		public const int VerifyMode = 1;

		/// <summary>
		/// Holds the Java class lookup and the cached field and method IDs for this class. Every
		/// instance call, static field access and class-reference property below goes through it,
		/// and it is static, so all instances share it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/gesturelock/GestureLockView", typeof (GestureLockView));

		/// <summary>
		/// One cached delegate per overridable Java method. Each is filled on first request by the
		/// matching Get...Handler method and reused after that.
		/// </summary>
		static Delegate cb_resetGesture;
		static Delegate cb_setAnswer_arrayI;
		static Delegate cb_setAnswer_Ljava_lang_String_;
		static Delegate cb_setBorderColor_I;
		static Delegate cb_setDotCount_I;
		static Delegate cb_setLockView_Lcom_renveto_widget_gesturelock_LockViewFactory_;
		static Delegate cb_setLockViewMatchedState_Ljava_lang_Boolean_;
		static Delegate cb_setMatchedPathColor_I;
		static Delegate cb_setOnLockResetListener_Lcom_renveto_widget_gesturelock_GestureLockView_OnLockResetListener_;
		static Delegate cb_setOnLockVerifyListener_Lcom_renveto_widget_gesturelock_GestureLockView_OnLockVerifyListener_;
		static Delegate cb_setPathWidth_F;
		static Delegate cb_setResetDelayMillis_I;
		static Delegate cb_setSolidType_Z;
		static Delegate cb_setTouchable_Z;
		static Delegate cb_setTouchedPathColor_I;
		static Delegate cb_setTruePathColor_I;
		static Delegate cb_setUnmatchedPathColor_I;

		/// <summary>
		/// Weak references to the single listener implementor behind the reset events and, on the
		/// next line, the verify events. The events reuse whatever implementor is still alive here,
		/// and this field does not keep it alive by itself.
		/// </summary>
		WeakReference weak_implementor_SetOnLockResetListener;
		WeakReference weak_implementor_SetOnLockVerifyListener;

		/// <summary>
		/// Each static property reads or writes the Java static field through JNI on every access,
		/// with no caching. The ".I" suffix is the JNI signature for int, so the Java field must be
		/// declared int.
		/// </summary>
		[Register ("DEFAULT_BORDER_COLOR")]
		public static int DefaultBorderColor {
			get { return _members.StaticFields.GetInt32Value ("DEFAULT_BORDER_COLOR.I"); }
			set { _members.StaticFields.SetValue ("DEFAULT_BORDER_COLOR.I", value); }
		}

		[Register ("DEFAULT_BORDER_COLOR_2")]
		public static int DefaultBorderColor2 {
			get { return _members.StaticFields.GetInt32Value ("DEFAULT_BORDER_COLOR_2.I"); }
			set { _members.StaticFields.SetValue ("DEFAULT_BORDER_COLOR_2.I", value); }
		}

		[Register ("DEFAULT_SELECT_COLOR")]
		public static int DefaultSelectColor {
			get { return _members.StaticFields.GetInt32Value ("DEFAULT_SELECT_COLOR.I"); }
			set { _members.StaticFields.SetValue ("DEFAULT_SELECT_COLOR.I", value); }
		}

		[Register ("DEFAULT_SELECT_COLOR_Alpha")]
		public static int DEFAULTSELECTCOLORAlpha {
			get { return _members.StaticFields.GetInt32Value ("DEFAULT_SELECT_COLOR_Alpha.I"); }
			set { _members.StaticFields.SetValue ("DEFAULT_SELECT_COLOR_Alpha.I", value); }
		}

		[Register ("DEFAULT_SELECT_FALSE_COLOR")]
		public static int DefaultSelectFalseColor {
			get { return _members.StaticFields.GetInt32Value ("DEFAULT_SELECT_FALSE_COLOR.I"); }
			set { _members.StaticFields.SetValue ("DEFAULT_SELECT_FALSE_COLOR.I", value); }
		}

		[Register ("DEFAULT_SELECT_FALSE_COLOR_Alpha")]
		public static int DEFAULTSELECTFALSECOLORAlpha {
			get { return _members.StaticFields.GetInt32Value ("DEFAULT_SELECT_FALSE_COLOR_Alpha.I"); }
			set { _members.StaticFields.SetValue ("DEFAULT_SELECT_FALSE_COLOR_Alpha.I", value); }
		}

		/// <summary>
		/// Handle of the Java class object itself, which all instances share, for class-level JNI
		/// work inside this assembly.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this lets the base class tell whether the running object is
		/// exactly this binding type or a managed subclass. That decides whether a call dispatches
		/// virtually in Java or goes straight to this class's Java implementation, so an override
		/// that calls base does not loop back into itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists. transfer says whether
		/// this wrapper takes over the given reference, and no Java constructor runs.
		/// </summary>
		protected GestureLockView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe GestureLockView (Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Landroid/content/Context;)V";

			// A non-zero handle means the Java object already exists, for example when Java
			// created it and then activated this managed peer. Building a second Java instance
			// must then be skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : context.Handle);
				// GetType() is passed so that, for a managed subclass, its Java wrapper class is
				// allocated instead of the plain Java class.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				// The peer takes ownership of the returned local reference before the Java
				// constructor runs. That way a virtual callback made during construction already
				// finds this managed object.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Only context's raw handle was placed in the argument buffer. KeepAlive stops the
				// garbage collector from reclaiming the wrapper, and with it the reference, before
				// the JNI calls finish.
				GC.KeepAlive (context);
			}
		}

		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe GestureLockView (Android.Content.Context context, Android.Util.IAttributeSet attrs) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Landroid/content/Context;Landroid/util/AttributeSet;)V";

			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : context.Handle);
				// IAttributeSet is an interface, so it is cast to Java.Lang.Object to reach its
				// handle. A null attrs is sent as a null Java reference.
				__args [1] = new JniArgumentValue (attrs == null ? IntPtr.Zero : ((Java.Lang.Object) attrs).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				GC.KeepAlive (context);
				GC.KeepAlive (attrs);
			}
		}

		/// <summary>
		/// Lazily builds the delegate that the runtime registers as the Java native method for
		/// resetGesture when a managed subclass overrides ResetGesture. Later calls return the same
		/// delegate.
		/// </summary>
		static Delegate GetResetGestureHandler ()
		{
			if (cb_resetGesture == null)
				cb_resetGesture = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_ResetGesture));
			return cb_resetGesture;
		}

		/// <summary>
		/// Entry point when Java calls resetGesture on an instance of a managed subclass. It
		/// resolves the managed peer and calls the virtual method, which reaches the override.
		/// </summary>
		static void n_ResetGesture (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer: the reference is borrowed from the Java caller, so the peer lookup
			// must not take or free it.
			var __this = Java.Lang.Object.GetObject<GestureLockView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ResetGesture ();
		}

		[Register ("resetGesture", "()V", "GetResetGestureHandler")]
		public virtual unsafe void ResetGesture ()
		{
			// The argument pointer is null because the Java method takes no parameters.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("resetGesture.()V", this, null);
		}

		static Delegate GetSetAnswer_arrayIHandler ()
		{
			if (cb_setAnswer_arrayI == null)
				cb_setAnswer_arrayI = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetAnswer_arrayI));
			return cb_setAnswer_arrayI;
		}

		/// <summary>
		/// The reverse of SetAnswer(int[]). The Java array is read into a managed array and the
		/// override may change it. A non-null array is then written back, so Java sees the same
		/// contents after the call.
		/// </summary>
		static void n_SetAnswer_arrayI (IntPtr jnienv, IntPtr native__this, IntPtr native_answer)
		{
			var __this = Java.Lang.Object.GetObject<GestureLockView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var answer = (int[]) JNIEnv.GetArray (native_answer, JniHandleOwnership.DoNotTransfer, typeof (int));
			__this.SetAnswer (answer);
			if (answer != null)
				JNIEnv.CopyArray (answer, native_answer);
		}

		/// <summary>
		/// params lets callers write SetAnswer(1, 2, 3) as well as pass an array. The values travel
		/// in a Java int array built by NewArray.
		/// </summary>
		[Register ("setAnswer", "([I)V", "GetSetAnswer_arrayIHandler")]
		public virtual unsafe void SetAnswer (params int[] answer)
		{
			IntPtr native_answer = JNIEnv.NewArray (answer);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_answer);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setAnswer.([I)V", this, __args);
			} finally {
				// For a null answer there is nothing to copy back or release, so both steps are
				// skipped. Otherwise the Java array's contents are copied back into answer, so
				// changes made by Java reach the caller, and the local reference is freed so
				// repeated calls do not fill the JNI local reference table.
				if (answer != null) {
					JNIEnv.CopyArray (native_answer, answer);
					JNIEnv.DeleteLocalRef (native_answer);
				}
				GC.KeepAlive (answer);
			}
		}

		static Delegate GetSetAnswer_Ljava_lang_String_Handler ()
		{
			if (cb_setAnswer_Ljava_lang_String_ == null)
				cb_setAnswer_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetAnswer_Ljava_lang_String_));
			return cb_setAnswer_Ljava_lang_String_;
		}

		/// <summary>
		/// Called by Java when a managed subclass overrides the string overload. The borrowed Java
		/// string is read into a managed string, and its reference stays with the caller.
		/// </summary>
		static void n_SetAnswer_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_answer)
		{
			var __this = Java.Lang.Object.GetObject<GestureLockView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var answer = JNIEnv.GetString (native_answer, JniHandleOwnership.DoNotTransfer);
			__this.SetAnswer (answer);
		}

		[Register ("setAnswer", "(Ljava/lang/String;)V", "GetSetAnswer_Ljava_lang_String_Handler")]
		public virtual unsafe void SetAnswer (string answer)
		{
			// NewString creates a local Java string reference. The finally block releases it even
			// when the Java method throws.
			IntPtr native_answer = JNIEnv.NewString (answer);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_answer);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setAnswer.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_answer);
			}
		}

		static Delegate GetSetBorderColor_IHandler ()
		{
			if (cb_setBorderColor_I == null)
				cb_setBorderColor_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetBorderColor_I));
			return cb_setBorderColor_I;
		}

		static void n_SetBorderColor_I (IntPtr jnienv, IntPtr native__this, int color)
		{
			var __this = Java.Lang.Object.GetObject<GestureLockView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBorderColor (color);
		}

		/// <summary>
		/// The color int is passed through unchanged. The other color setters below work the same
		/// way and differ only in the Java method they name.
		/// </summary>
		[Register ("setBorderColor", "(I)V", "GetSetBorderColor_IHandler")]
		public virtual unsafe void SetBorderColor (int color)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (color);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setBorderColor.(I)V", this, __args);
		}

		static Delegate GetSetDotCount_IHandler ()
		{
			if (cb_setDotCount_I == null)
				cb_setDotCount_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetDotCount_I));
			return cb_setDotCount_I;
		}

		static void n_SetDotCount_I (IntPtr jnienv, IntPtr native__this, int count)
		{
			var __this = Java.Lang.Object.GetObject<GestureLockView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetDotCount (count);
		}

		/// <summary>
		/// count is forwarded as given, and no range check is done on this side, so zero or
		/// negative values reach Java unchanged.
		/// </summary>
		[Register ("setDotCount", "(I)V", "GetSetDotCount_IHandler")]
		public virtual unsafe void SetDotCount (int count)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (count);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setDotCount.(I)V", this, __args);
		}

		static Delegate GetSetLockView_Lcom_renveto_widget_gesturelock_LockViewFactory_Handler ()
		{
			if (cb_setLockView_Lcom_renveto_widget_gesturelock_LockViewFactory_ == null)
				cb_setLockView_Lcom_renveto_widget_gesturelock_LockViewFactory_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetLockView_Lcom_renveto_widget_gesturelock_LockViewFactory_));
			return cb_setLockView_Lcom_renveto_widget_gesturelock_LockViewFactory_;
		}

		static void n_SetLockView_Lcom_renveto_widget_gesturelock_LockViewFactory_ (IntPtr jnienv, IntPtr native__this, IntPtr native_lockViewFactory)
		{
			var __this = Java.Lang.Object.GetObject<GestureLockView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the existing managed peer for the factory, or an invoker wrapping the Java
			// object, without taking ownership of the borrowed reference.
			var lockViewFactory = Java.Lang.Object.GetObject<ILockViewFactory> (native_lockViewFactory, JniHandleOwnership.DoNotTransfer);
			__this.SetLockView (lockViewFactory);
		}

		[Register ("setLockView", "(Lcom/renveto/widget/gesturelock/LockViewFactory;)V", "GetSetLockView_Lcom_renveto_widget_gesturelock_LockViewFactory_Handler")]
		public virtual unsafe void SetLockView (ILockViewFactory lockViewFactory)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null factory is sent as a null Java reference. A non-null one is cast to
				// Java.Lang.Object to read its handle, so an implementation that is not a
				// Java.Lang.Object fails here with InvalidCastException.
				__args [0] = new JniArgumentValue (lockViewFactory == null ? IntPtr.Zero : ((Java.Lang.Object) lockViewFactory).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setLockView.(Lcom/renveto/widget/gesturelock/LockViewFactory;)V", this, __args);
			} finally {
				GC.KeepAlive (lockViewFactory);
			}
		}

		static Delegate GetSetLockViewMatchedState_Ljava_lang_Boolean_Handler ()
		{
			if (cb_setLockViewMatchedState_Ljava_lang_Boolean_ == null)
				cb_setLockViewMatchedState_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetLockViewMatchedState_Ljava_lang_Boolean_));
			return cb_setLockViewMatchedState_Ljava_lang_Boolean_;
		}

		static void n_SetLockViewMatchedState_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_isMatched)
		{
			var __this = Java.Lang.Object.GetObject<GestureLockView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var isMatched = Java.Lang.Object.GetObject<Java.Lang.Boolean> (native_isMatched, JniHandleOwnership.DoNotTransfer);
			__this.SetLockViewMatchedState (isMatched);
		}

		/// <summary>
		/// Takes the boxed java.lang.Boolean instead of bool, so null is a third possible value,
		/// and it reaches Java as a null reference.
		/// </summary>
		[Register ("setLockViewMatchedState", "(Ljava/lang/Boolean;)V", "GetSetLockViewMatchedState_Ljava_lang_Boolean_Handler")]
		public virtual unsafe void SetLockViewMatchedState (Java.Lang.Boolean isMatched)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (isMatched == null ? IntPtr.Zero : isMatched.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setLockViewMatchedState.(Ljava/lang/Boolean;)V", this, __args);
			} finally {
				GC.KeepAlive (isMatched);
			}
		}

		static Delegate GetSetMatchedPathColor_IHandler ()
		{
			if (cb_setMatchedPathColor_I == null)
				cb_setMatchedPathColor_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetMatchedPathColor_I));
			return cb_setMatchedPathColor_I;
		}

		static void n_SetMatchedPathColor_I (IntPtr jnienv, IntPtr native__this, int color)
		{
			var __this = Java.Lang.Object.GetObject<GestureLockView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMatchedPathColor (color);
		}

		[Register ("setMatchedPathColor", "(I)V", "GetSetMatchedPathColor_IHandler")]
		public virtual unsafe void SetMatchedPathColor (int color)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (color);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setMatchedPathColor.(I)V", this, __args);
		}

		static Delegate GetSetOnLockResetListener_Lcom_renveto_widget_gesturelock_GestureLockView_OnLockResetListener_Handler ()
		{
			if (cb_setOnLockResetListener_Lcom_renveto_widget_gesturelock_GestureLockView_OnLockResetListener_ == null)
				cb_setOnLockResetListener_Lcom_renveto_widget_gesturelock_GestureLockView_OnLockResetListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetOnLockResetListener_Lcom_renveto_widget_gesturelock_GestureLockView_OnLockResetListener_));
			return cb_setOnLockResetListener_Lcom_renveto_widget_gesturelock_GestureLockView_OnLockResetListener_;
		}

		static void n_SetOnLockResetListener_Lcom_renveto_widget_gesturelock_GestureLockView_OnLockResetListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = Java.Lang.Object.GetObject<GestureLockView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var listener = Java.Lang.Object.GetObject<IOnLockResetListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnLockResetListener (listener);
		}

		/// <summary>
		/// Sets the Java reset listener directly. The reset events below also call this, passing
		/// their shared implementor when it is created and null once the last handler is removed.
		/// </summary>
		[Register ("setOnLockResetListener", "(Lcom/renveto/widget/gesturelock/GestureLockView$OnLockResetListener;)V", "GetSetOnLockResetListener_Lcom_renveto_widget_gesturelock_GestureLockView_OnLockResetListener_Handler")]
		public virtual unsafe void SetOnLockResetListener (IOnLockResetListener listener)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setOnLockResetListener.(Lcom/renveto/widget/gesturelock/GestureLockView$OnLockResetListener;)V", this, __args);
			} finally {
				GC.KeepAlive (listener);
			}
		}

		static Delegate GetSetOnLockVerifyListener_Lcom_renveto_widget_gesturelock_GestureLockView_OnLockVerifyListener_Handler ()
		{
			if (cb_setOnLockVerifyListener_Lcom_renveto_widget_gesturelock_GestureLockView_OnLockVerifyListener_ == null)
				cb_setOnLockVerifyListener_Lcom_renveto_widget_gesturelock_GestureLockView_OnLockVerifyListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetOnLockVerifyListener_Lcom_renveto_widget_gesturelock_GestureLockView_OnLockVerifyListener_));
			return cb_setOnLockVerifyListener_Lcom_renveto_widget_gesturelock_GestureLockView_OnLockVerifyListener_;
		}

		static void n_SetOnLockVerifyListener_Lcom_renveto_widget_gesturelock_GestureLockView_OnLockVerifyListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = Java.Lang.Object.GetObject<GestureLockView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var listener = Java.Lang.Object.GetObject<IOnLockVerifyListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnLockVerifyListener (listener);
		}

		/// <summary>
		/// Sets the Java verify listener directly. The GestureFinished and GestureSelected events
		/// call this with their shared implementor, or with null once both have no handlers.
		/// </summary>
		[Register ("setOnLockVerifyListener", "(Lcom/renveto/widget/gesturelock/GestureLockView$OnLockVerifyListener;)V", "GetSetOnLockVerifyListener_Lcom_renveto_widget_gesturelock_GestureLockView_OnLockVerifyListener_Handler")]
		public virtual unsafe void SetOnLockVerifyListener (IOnLockVerifyListener listener)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setOnLockVerifyListener.(Lcom/renveto/widget/gesturelock/GestureLockView$OnLockVerifyListener;)V", this, __args);
			} finally {
				GC.KeepAlive (listener);
			}
		}

		static Delegate GetSetPathWidth_FHandler ()
		{
			if (cb_setPathWidth_F == null)
				cb_setPathWidth_F = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPF_V (n_SetPathWidth_F));
			return cb_setPathWidth_F;
		}

		static void n_SetPathWidth_F (IntPtr jnienv, IntPtr native__this, float dp)
		{
			var __this = Java.Lang.Object.GetObject<GestureLockView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetPathWidth (dp);
		}

		/// <summary>
		/// The float is forwarded unchanged, with no conversion on this side.
		/// </summary>
		[Register ("setPathWidth", "(F)V", "GetSetPathWidth_FHandler")]
		public virtual unsafe void SetPathWidth (float dp)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (dp);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setPathWidth.(F)V", this, __args);
		}

		static Delegate GetSetResetDelayMillis_IHandler ()
		{
			if (cb_setResetDelayMillis_I == null)
				cb_setResetDelayMillis_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetResetDelayMillis_I));
			return cb_setResetDelayMillis_I;
		}

		static void n_SetResetDelayMillis_I (IntPtr jnienv, IntPtr native__this, int resetDelayMillis)
		{
			var __this = Java.Lang.Object.GetObject<GestureLockView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetResetDelayMillis (resetDelayMillis);
		}

		/// <summary>
		/// The delay value goes to Java as given; nothing here rejects zero or negative values.
		/// </summary>
		[Register ("setResetDelayMillis", "(I)V", "GetSetResetDelayMillis_IHandler")]
		public virtual unsafe void SetResetDelayMillis (int resetDelayMillis)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (resetDelayMillis);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setResetDelayMillis.(I)V", this, __args);
		}

		static Delegate GetSetSolidType_ZHandler ()
		{
			if (cb_setSolidType_Z == null)
				cb_setSolidType_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetSolidType_Z));
			return cb_setSolidType_Z;
		}

		static void n_SetSolidType_Z (IntPtr jnienv, IntPtr native__this, bool isSolidType)
		{
			var __this = Java.Lang.Object.GetObject<GestureLockView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSolidType (isSolidType);
		}

		[Register ("setSolidType", "(Z)V", "GetSetSolidType_ZHandler")]
		public virtual unsafe void SetSolidType (bool isSolidType)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (isSolidType);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setSolidType.(Z)V", this, __args);
		}

		static Delegate GetSetTouchable_ZHandler ()
		{
			if (cb_setTouchable_Z == null)
				cb_setTouchable_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetTouchable_Z));
			return cb_setTouchable_Z;
		}

		static void n_SetTouchable_Z (IntPtr jnienv, IntPtr native__this, bool touchable)
		{
			var __this = Java.Lang.Object.GetObject<GestureLockView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTouchable (touchable);
		}

		/// <summary>
		/// Calls the Java method setTouchable by name. It is a separate call from the touch methods
		/// that RelativeLayout inherits.
		/// </summary>
		[Register ("setTouchable", "(Z)V", "GetSetTouchable_ZHandler")]
		public virtual unsafe void SetTouchable (bool touchable)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (touchable);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setTouchable.(Z)V", this, __args);
		}

		static Delegate GetSetTouchedPathColor_IHandler ()
		{
			if (cb_setTouchedPathColor_I == null)
				cb_setTouchedPathColor_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetTouchedPathColor_I));
			return cb_setTouchedPathColor_I;
		}

		static void n_SetTouchedPathColor_I (IntPtr jnienv, IntPtr native__this, int color)
		{
			var __this = Java.Lang.Object.GetObject<GestureLockView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTouchedPathColor (color);
		}

		[Register ("setTouchedPathColor", "(I)V", "GetSetTouchedPathColor_IHandler")]
		public virtual unsafe void SetTouchedPathColor (int color)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (color);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setTouchedPathColor.(I)V", this, __args);
		}

		static Delegate GetSetTruePathColor_IHandler ()
		{
			if (cb_setTruePathColor_I == null)
				cb_setTruePathColor_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetTruePathColor_I));
			return cb_setTruePathColor_I;
		}

		static void n_SetTruePathColor_I (IntPtr jnienv, IntPtr native__this, int color)
		{
			var __this = Java.Lang.Object.GetObject<GestureLockView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTruePathColor (color);
		}

		[Register ("setTruePathColor", "(I)V", "GetSetTruePathColor_IHandler")]
		public virtual unsafe void SetTruePathColor (int color)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (color);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setTruePathColor.(I)V", this, __args);
		}

		static Delegate GetSetUnmatchedPathColor_IHandler ()
		{
			if (cb_setUnmatchedPathColor_I == null)
				cb_setUnmatchedPathColor_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetUnmatchedPathColor_I));
			return cb_setUnmatchedPathColor_I;
		}

		static void n_SetUnmatchedPathColor_I (IntPtr jnienv, IntPtr native__this, int color)
		{
			var __this = Java.Lang.Object.GetObject<GestureLockView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetUnmatchedPathColor (color);
		}

		[Register ("setUnmatchedPathColor", "(I)V", "GetSetUnmatchedPathColor_IHandler")]
		public virtual unsafe void SetUnmatchedPathColor (int color)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (color);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setUnmatchedPathColor.(I)V", this, __args);
		}

		/// <summary>
		/// EventHelper fetches the implementor from the weak reference, or creates one with the
		/// factory and registers it through SetOnLockResetListener, then appends the handler. All
		/// three reset events share that one implementor.
		/// </summary>
		public event EventHandler<ConnectCountUnmatchedEventArgs> ConnectCountUnmatched {
			add {
				EventHelper.AddEventHandler<IOnLockResetListener, IOnLockResetListenerImplementor> (
						ref weak_implementor_SetOnLockResetListener,
						__CreateIOnLockResetListenerImplementor,
						SetOnLockResetListener,
						__h => __h.OnConnectCountUnmatchedHandler += value);
			}
			remove {
				// Removing detaches the handler. When __IsEmpty reports no handlers left for any
				// of the three reset events, the Java listener is cleared by passing null.
				EventHelper.RemoveEventHandler<IOnLockResetListener, IOnLockResetListenerImplementor> (
						ref weak_implementor_SetOnLockResetListener,
						IOnLockResetListenerImplementor.__IsEmpty,
						__v => SetOnLockResetListener (null),
						__h => __h.OnConnectCountUnmatchedHandler -= value);
			}
		}

		/// <summary>
		/// Raised through the same shared reset implementor. Its list argument is the Java list
		/// wrapped as a JavaList by the invoker's native handler.
		/// </summary>
		public event EventHandler<FirstPasswordFinishedEventArgs> FirstPasswordFinished {
			add {
				EventHelper.AddEventHandler<IOnLockResetListener, IOnLockResetListenerImplementor> (
						ref weak_implementor_SetOnLockResetListener,
						__CreateIOnLockResetListenerImplementor,
						SetOnLockResetListener,
						__h => __h.OnFirstPasswordFinishedHandler += value);
			}
			remove {
				EventHelper.RemoveEventHandler<IOnLockResetListener, IOnLockResetListenerImplementor> (
						ref weak_implementor_SetOnLockResetListener,
						IOnLockResetListenerImplementor.__IsEmpty,
						__v => SetOnLockResetListener (null),
						__h => __h.OnFirstPasswordFinishedHandler -= value);
			}
		}

		/// <summary>
		/// Also shares the reset implementor. P0 carries the boolean and P1 the list from Java's
		/// onSetPasswordFinished call.
		/// </summary>
		public event EventHandler<SetPasswordFinishedEventArgs> SetPasswordFinished {
			add {
				EventHelper.AddEventHandler<IOnLockResetListener, IOnLockResetListenerImplementor> (
						ref weak_implementor_SetOnLockResetListener,
						__CreateIOnLockResetListenerImplementor,
						SetOnLockResetListener,
						__h => __h.OnSetPasswordFinishedHandler += value);
			}
			remove {
				EventHelper.RemoveEventHandler<IOnLockResetListener, IOnLockResetListenerImplementor> (
						ref weak_implementor_SetOnLockResetListener,
						IOnLockResetListenerImplementor.__IsEmpty,
						__v => SetOnLockResetListener (null),
						__h => __h.OnSetPasswordFinishedHandler -= value);
			}
		}

		/// <summary>
		/// Factory handed to EventHelper. It passes the view as sender, so every reset event
		/// reports this GestureLockView as its source.
		/// </summary>
		IOnLockResetListenerImplementor __CreateIOnLockResetListenerImplementor ()
		{
			return new IOnLockResetListenerImplementor (this);
		}

		/// <summary>
		/// The verify events follow the same add and remove scheme as the reset events, but they
		/// share a separate implementor kept in weak_implementor_SetOnLockVerifyListener.
		/// </summary>
		public event EventHandler<GestureFinishedEventArgs> GestureFinished {
			add {
				EventHelper.AddEventHandler<IOnLockVerifyListener, IOnLockVerifyListenerImplementor> (
						ref weak_implementor_SetOnLockVerifyListener,
						__CreateIOnLockVerifyListenerImplementor,
						SetOnLockVerifyListener,
						__h => __h.OnGestureFinishedHandler += value);
			}
			remove {
				EventHelper.RemoveEventHandler<IOnLockVerifyListener, IOnLockVerifyListenerImplementor> (
						ref weak_implementor_SetOnLockVerifyListener,
						IOnLockVerifyListenerImplementor.__IsEmpty,
						__v => SetOnLockVerifyListener (null),
						__h => __h.OnGestureFinishedHandler -= value);
			}
		}

		public event EventHandler<GestureSelectedEventArgs> GestureSelected {
			add {
				EventHelper.AddEventHandler<IOnLockVerifyListener, IOnLockVerifyListenerImplementor> (
						ref weak_implementor_SetOnLockVerifyListener,
						__CreateIOnLockVerifyListenerImplementor,
						SetOnLockVerifyListener,
						__h => __h.OnGestureSelectedHandler += value);
			}
			remove {
				EventHelper.RemoveEventHandler<IOnLockVerifyListener, IOnLockVerifyListenerImplementor> (
						ref weak_implementor_SetOnLockVerifyListener,
						IOnLockVerifyListenerImplementor.__IsEmpty,
						__v => SetOnLockVerifyListener (null),
						__h => __h.OnGestureSelectedHandler -= value);
			}
		}

		/// <summary>
		/// Factory for the verify implementor, which also uses the view as sender.
		/// </summary>
		IOnLockVerifyListenerImplementor __CreateIOnLockVerifyListenerImplementor ()
		{
			return new IOnLockVerifyListenerImplementor (this);
		}

		/// <summary>
		/// Managed form of the Java reset listener interface. Its Register entry points at the
		/// invoker, whose static handlers let Java calls reach any managed implementation.
		/// </summary>
		[Register ("com/renveto/widget/gesturelock/GestureLockView$OnLockResetListener", "", "Com.Renveto.Widget.Gesturelock.GestureLockView/IOnLockResetListenerInvoker")]
		public interface IOnLockResetListener : IJavaObject, IDisposable, IJavaPeerable {

			[Register ("onConnectCountUnmatched", "(II)V", "GetOnConnectCountUnmatched_IIHandler:Com.Renveto.Widget.Gesturelock.GestureLockView/IOnLockResetListenerInvoker, Shared.Droid.QualaZo")]
			void OnConnectCountUnmatched (int p0, int p1);

			[Register ("onFirstPasswordFinished", "(Ljava/util/List;)V", "GetOnFirstPasswordFinished_Ljava_util_List_Handler:Com.Renveto.Widget.Gesturelock.GestureLockView/IOnLockResetListenerInvoker, Shared.Droid.QualaZo")]
			void OnFirstPasswordFinished (IList<Java.Lang.Integer> p0);

			[Register ("onSetPasswordFinished", "(ZLjava/util/List;)V", "GetOnSetPasswordFinished_ZLjava_util_List_Handler:Com.Renveto.Widget.Gesturelock.GestureLockView/IOnLockResetListenerInvoker, Shared.Droid.QualaZo")]
			void OnSetPasswordFinished (bool p0, IList<Java.Lang.Integer> p1);
		}

		/// <summary>
		/// Wraps a Java object that implements the reset listener when no managed peer exists, and
		/// turns managed calls into JNI calls on that object.
		/// </summary>
		[Register ("com/renveto/widget/gesturelock/GestureLockView$OnLockResetListener", DoNotGenerateAcw = true)]
		internal class IOnLockResetListenerInvoker : Java.Lang.Object, IOnLockResetListener {

			/// <summary>
			/// This table is used only for the class-type check and peer metadata. Method calls on
			/// the wrapped object use class_ref and the per-instance IDs instead.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/gesturelock/GestureLockView$OnLockResetListener", typeof (IOnLockResetListenerInvoker));

			/// <summary>
			/// Global reference to the wrapped object's actual class, which is used for
			/// GetMethodID. It is kept per instance because different Java implementations have
			/// different classes.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// The delegates are static and shared by all invokers, while each method ID is cached
			/// per instance against class_ref and looked up on first use.
			/// </summary>
			static Delegate cb_onConnectCountUnmatched_II;
			IntPtr id_onConnectCountUnmatched_II;
			static Delegate cb_onFirstPasswordFinished_Ljava_util_List_;
			IntPtr id_onFirstPasswordFinished_Ljava_util_List_;
			static Delegate cb_onSetPasswordFinished_ZLjava_util_List_;
			IntPtr id_onSetPasswordFinished_ZLjava_util_List_;

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			public static IOnLockResetListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return Java.Lang.Object.GetObject<IOnLockResetListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor, so a handle of the wrong Java type is rejected
			/// with InvalidCastException, naming both classes, before any wrapper exists.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.renveto.widget.gesturelock.GestureLockView.OnLockResetListener"));
				return handle;
			}

			/// <summary>
			/// Frees the global class reference and zeroes the field, so a repeated Dispose does
			/// not delete it twice, then lets the base release the object handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IOnLockResetListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference that is valid only in the current
				// native frame. It is promoted to a global reference, and the local one is freed
				// at once.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate GetOnConnectCountUnmatched_IIHandler ()
			{
				if (cb_onConnectCountUnmatched_II == null)
					cb_onConnectCountUnmatched_II = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPII_V (n_OnConnectCountUnmatched_II));
				return cb_onConnectCountUnmatched_II;
			}

			/// <summary>
			/// __this may be any managed implementation of the interface, including the reset
			/// implementor, so this is the path by which Java callbacks reach the C# event code.
			/// </summary>
			static void n_OnConnectCountUnmatched_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
			{
				var __this = Java.Lang.Object.GetObject<IOnLockResetListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnConnectCountUnmatched (p0, p1);
			}

			public unsafe void OnConnectCountUnmatched (int p0, int p1)
			{
				// The method ID is looked up on the first call and reused after that. It stays
				// valid while class_ref keeps the class loaded.
				if (id_onConnectCountUnmatched_II == IntPtr.Zero)
					id_onConnectCountUnmatched_II = JNIEnv.GetMethodID (class_ref, "onConnectCountUnmatched", "(II)V");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_onConnectCountUnmatched_II, __args);
			}

			static Delegate GetOnFirstPasswordFinished_Ljava_util_List_Handler ()
			{
				if (cb_onFirstPasswordFinished_Ljava_util_List_ == null)
					cb_onFirstPasswordFinished_Ljava_util_List_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_OnFirstPasswordFinished_Ljava_util_List_));
				return cb_onFirstPasswordFinished_Ljava_util_List_;
			}

			static void n_OnFirstPasswordFinished_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = Java.Lang.Object.GetObject<IOnLockResetListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var p0 = JavaList<Java.Lang.Integer>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnFirstPasswordFinished (p0);
			}

			public unsafe void OnFirstPasswordFinished (IList<Java.Lang.Integer> p0)
			{
				if (id_onFirstPasswordFinished_Ljava_util_List_ == IntPtr.Zero)
					id_onFirstPasswordFinished_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "onFirstPasswordFinished", "(Ljava/util/List;)V");
				// ToLocalJniHandle produces a local Java list reference for the managed list,
				// which is deleted right after the call to keep the local reference table small.
				IntPtr native_p0 = JavaList<Java.Lang.Integer>.ToLocalJniHandle (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (Handle, id_onFirstPasswordFinished_Ljava_util_List_, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}

			static Delegate GetOnSetPasswordFinished_ZLjava_util_List_Handler ()
			{
				if (cb_onSetPasswordFinished_ZLjava_util_List_ == null)
					cb_onSetPasswordFinished_ZLjava_util_List_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZL_V (n_OnSetPasswordFinished_ZLjava_util_List_));
				return cb_onSetPasswordFinished_ZLjava_util_List_;
			}

			static void n_OnSetPasswordFinished_ZLjava_util_List_ (IntPtr jnienv, IntPtr native__this, bool p0, IntPtr native_p1)
			{
				var __this = Java.Lang.Object.GetObject<IOnLockResetListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The boolean arrives as a plain value. Only the list needs wrapping, and it is
				// wrapped without taking the borrowed reference.
				var p1 = JavaList<Java.Lang.Integer>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnSetPasswordFinished (p0, p1);
			}

			public unsafe void OnSetPasswordFinished (bool p0, IList<Java.Lang.Integer> p1)
			{
				if (id_onSetPasswordFinished_ZLjava_util_List_ == IntPtr.Zero)
					id_onSetPasswordFinished_ZLjava_util_List_ = JNIEnv.GetMethodID (class_ref, "onSetPasswordFinished", "(ZLjava/util/List;)V");
				// Same marshaling as OnFirstPasswordFinished, with the bool placed first to match
				// the Java signature (ZLjava/util/List;)V.
				IntPtr native_p1 = JavaList<Java.Lang.Integer>.ToLocalJniHandle (p1);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				JNIEnv.CallVoidMethod (Handle, id_onSetPasswordFinished_ZLjava_util_List_, __args);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Holds onConnectCountUnmatched's two ints in the order Java passed them, as read-only
		/// values.
		/// </summary>
		public class ConnectCountUnmatchedEventArgs : EventArgs {

			int p0;
			int p1;

			public ConnectCountUnmatchedEventArgs (int p0, int p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			public int P0 {
				get { return p0; }
			}

			public int P1 {
				get { return p1; }
			}
		}

		public class FirstPasswordFinishedEventArgs : EventArgs {

			/// <summary>
			/// Stores the list reference as received, so handlers see the same list object that
			/// reached the implementor.
			/// </summary>
			IList<Java.Lang.Integer> p0;

			public FirstPasswordFinishedEventArgs (IList<Java.Lang.Integer> p0)
			{
				this.p0 = p0;
			}

			public IList<Java.Lang.Integer> P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Holds onSetPasswordFinished's boolean as P0 and its list as P1, both read-only.
		/// </summary>
		public class SetPasswordFinishedEventArgs : EventArgs {

			bool p0;
			IList<Java.Lang.Integer> p1;

			public SetPasswordFinishedEventArgs (bool p0, IList<Java.Lang.Integer> p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			public bool P0 {
				get { return p0; }
			}

			public IList<Java.Lang.Integer> P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// Java-visible object handed to setOnLockResetListener. The Java class named in Register
		/// forwards each listener call to these methods, which raise the view's events.
		/// </summary>
		[Register ("mono/com/renveto/widget/gesturelock/GestureLockView_OnLockResetListenerImplementor")]
		internal sealed class IOnLockResetListenerImplementor : Java.Lang.Object, IOnLockResetListener {

			/// <summary>
			/// Reported as the sender of every event; the view passes itself.
			/// </summary>
			object sender;

			/// <summary>
			/// Public delegate fields that EventHelper adds to and removes from. A null field means
			/// that event has no subscribers, and a callback for it is ignored.
			/// </summary>
			public EventHandler<ConnectCountUnmatchedEventArgs> OnConnectCountUnmatchedHandler;
			public EventHandler<FirstPasswordFinishedEventArgs> OnFirstPasswordFinishedHandler;
			public EventHandler<SetPasswordFinishedEventArgs> OnSetPasswordFinishedHandler;

			/// <summary>
			/// The base call allocates the Java object with its no-argument constructor and takes
			/// ownership of the local reference. FinishCreateInstance then runs that constructor on
			/// the new handle.
			/// </summary>
			public IOnLockResetListenerImplementor (object sender)
				: base (JNIEnv.StartCreateInstance ("mono/com/renveto/widget/gesturelock/GestureLockView_OnLockResetListenerImplementor", "()V"), JniHandleOwnership.TransferLocalRef)
			{
				JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

			public void OnConnectCountUnmatched (int p0, int p1)
			{
				// The delegate is copied to a local before the null check. A handler removed on
				// another thread between the check and the call then cannot cause a
				// NullReferenceException.
				var __h = OnConnectCountUnmatchedHandler;
				if (__h != null)
					__h (sender, new ConnectCountUnmatchedEventArgs (p0, p1));
			}

			public void OnFirstPasswordFinished (IList<Java.Lang.Integer> p0)
			{
				var __h = OnFirstPasswordFinishedHandler;
				if (__h != null)
					__h (sender, new FirstPasswordFinishedEventArgs (p0));
			}

			public void OnSetPasswordFinished (bool p0, IList<Java.Lang.Integer> p1)
			{
				var __h = OnSetPasswordFinishedHandler;
				if (__h != null)
					__h (sender, new SetPasswordFinishedEventArgs (p0, p1));
			}

			/// <summary>
			/// True only when all three handler fields are null, which is when the Java listener
			/// gets cleared. Any further handler field must be checked here too, or the listener
			/// would be cleared while still in use.
			/// </summary>
			internal static bool __IsEmpty (IOnLockResetListenerImplementor value)
			{
				return value.OnConnectCountUnmatchedHandler == null && value.OnFirstPasswordFinishedHandler == null && value.OnSetPasswordFinishedHandler == null;
			}
		}

		/// <summary>
		/// Managed form of the Java verify listener interface, routed through its own invoker in
		/// the same way as the reset listener.
		/// </summary>
		[Register ("com/renveto/widget/gesturelock/GestureLockView$OnLockVerifyListener", "", "Com.Renveto.Widget.Gesturelock.GestureLockView/IOnLockVerifyListenerInvoker")]
		public interface IOnLockVerifyListener : IJavaObject, IDisposable, IJavaPeerable {

			[Register ("onGestureFinished", "(Ljava/lang/String;I)V", "GetOnGestureFinished_Ljava_lang_String_IHandler:Com.Renveto.Widget.Gesturelock.GestureLockView/IOnLockVerifyListenerInvoker, Shared.Droid.QualaZo")]
			void OnGestureFinished (string p0, int p1);

			[Register ("onGestureSelected", "(I)V", "GetOnGestureSelected_IHandler:Com.Renveto.Widget.Gesturelock.GestureLockView/IOnLockVerifyListenerInvoker, Shared.Droid.QualaZo")]
			void OnGestureSelected (int p0);
		}

		/// <summary>
		/// Wraps a Java object implementing the verify listener. Its type check, class reference,
		/// ID caching and disposal follow the reset invoker.
		/// </summary>
		[Register ("com/renveto/widget/gesturelock/GestureLockView$OnLockVerifyListener", DoNotGenerateAcw = true)]
		internal class IOnLockVerifyListenerInvoker : Java.Lang.Object, IOnLockVerifyListener {

			static readonly JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/gesturelock/GestureLockView$OnLockVerifyListener", typeof (IOnLockVerifyListenerInvoker));

			IntPtr class_ref;

			static Delegate cb_onGestureFinished_Ljava_lang_String_I;
			IntPtr id_onGestureFinished_Ljava_lang_String_I;
			static Delegate cb_onGestureSelected_I;
			IntPtr id_onGestureSelected_I;

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			public static IOnLockVerifyListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return Java.Lang.Object.GetObject<IOnLockVerifyListener> (handle, transfer);
			}

			/// <summary>
			/// Rejects a handle whose object is not an OnLockVerifyListener before the wrapper is
			/// built.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.renveto.widget.gesturelock.GestureLockView.OnLockVerifyListener"));
				return handle;
			}

			/// <summary>
			/// Releases the global class reference once, then the object handle through the base
			/// class.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Promotes the object's class to a global reference so that later GetMethodID calls
			/// can use it after this frame ends.
			/// </summary>
			public IOnLockVerifyListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate GetOnGestureFinished_Ljava_lang_String_IHandler ()
			{
				if (cb_onGestureFinished_Ljava_lang_String_I == null)
					cb_onGestureFinished_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_V (n_OnGestureFinished_Ljava_lang_String_I));
				return cb_onGestureFinished_Ljava_lang_String_I;
			}

			static void n_OnGestureFinished_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				var __this = Java.Lang.Object.GetObject<IOnLockVerifyListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The borrowed Java string is copied into a managed string, and the reference is
				// left for the Java caller to manage.
				var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnGestureFinished (p0, p1);
			}

			public unsafe void OnGestureFinished (string p0, int p1)
			{
				if (id_onGestureFinished_Ljava_lang_String_I == IntPtr.Zero)
					id_onGestureFinished_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "onGestureFinished", "(Ljava/lang/String;I)V");
				// The managed string becomes a local Java string reference for the call and is
				// deleted afterward.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_onGestureFinished_Ljava_lang_String_I, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}

			static Delegate GetOnGestureSelected_IHandler ()
			{
				if (cb_onGestureSelected_I == null)
					cb_onGestureSelected_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_OnGestureSelected_I));
				return cb_onGestureSelected_I;
			}

			static void n_OnGestureSelected_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				var __this = Java.Lang.Object.GetObject<IOnLockVerifyListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnGestureSelected (p0);
			}

			/// <summary>
			/// Only an int is passed, so no local references are created and there is nothing to
			/// delete after the call.
			/// </summary>
			public unsafe void OnGestureSelected (int p0)
			{
				if (id_onGestureSelected_I == IntPtr.Zero)
					id_onGestureSelected_I = JNIEnv.GetMethodID (class_ref, "onGestureSelected", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_onGestureSelected_I, __args);
			}
		}

		/// <summary>
		/// Holds onGestureFinished's string as P0 and its int as P1, in Java's order.
		/// </summary>
		public class GestureFinishedEventArgs : EventArgs {

			string p0;
			int p1;

			public GestureFinishedEventArgs (string p0, int p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			public string P0 {
				get { return p0; }
			}

			public int P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// Holds the single int from onGestureSelected.
		/// </summary>
		public class GestureSelectedEventArgs : EventArgs {

			int p0;

			public GestureSelectedEventArgs (int p0)
			{
				this.p0 = p0;
			}

			public int P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Java-visible verify listener that the verify events register on the view. It raises
		/// GestureFinished and GestureSelected with the view as sender.
		/// </summary>
		[Register ("mono/com/renveto/widget/gesturelock/GestureLockView_OnLockVerifyListenerImplementor")]
		internal sealed class IOnLockVerifyListenerImplementor : Java.Lang.Object, IOnLockVerifyListener {

			object sender;

			public EventHandler<GestureFinishedEventArgs> OnGestureFinishedHandler;
			public EventHandler<GestureSelectedEventArgs> OnGestureSelectedHandler;

			public IOnLockVerifyListenerImplementor (object sender)
				: base (JNIEnv.StartCreateInstance ("mono/com/renveto/widget/gesturelock/GestureLockView_OnLockVerifyListenerImplementor", "()V"), JniHandleOwnership.TransferLocalRef)
			{
				JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Reads the handler into a local before invoking it, for the same reason as in the
			/// reset implementor.
			/// </summary>
			public void OnGestureFinished (string p0, int p1)
			{
				var __h = OnGestureFinishedHandler;
				if (__h != null)
					__h (sender, new GestureFinishedEventArgs (p0, p1));
			}

			public void OnGestureSelected (int p0)
			{
				var __h = OnGestureSelectedHandler;
				if (__h != null)
					__h (sender, new GestureSelectedEventArgs (p0));
			}

			/// <summary>
			/// True only when both verify handler fields are null. EventHelper then passes null to
			/// SetOnLockVerifyListener.
			/// </summary>
			internal static bool __IsEmpty (IOnLockVerifyListenerImplementor value)
			{
				return value.OnGestureFinishedHandler == null && value.OnGestureSelectedHandler == null;
			}
		}
	}
}
