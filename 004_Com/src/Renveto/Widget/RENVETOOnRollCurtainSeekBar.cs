/*
 * Exposes a Java seek-bar view to managed code, so that managed code can construct it, read and
 * set its values, configure its display and receive its progress callbacks. Calls from managed
 * code go through the shared _members table, which finds the Java method by its JNI signature and
 * invokes it on the peer handle. Calls from Java go the other way: each static n_ method resolves
 * the managed peer from the raw handle and calls the matching virtual member, so a managed
 * subclass override is the code that answers. The Get...Handler methods build those callback
 * delegates on first request and cache them in static fields. The three events share one listener
 * implementor, which is held through a weak reference and installed or cleared through
 * SetOnProgressChangeListener.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renveto.Widget {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnRollCurtainSeekBar']"
	[global::Android.Runtime.Register ("com/renveto/widget/RENVETOOnRollCurtainSeekBar", DoNotGenerateAcw=true)]
	public class RENVETOOnRollCurtainSeekBar : global::Android.Views.View {

		/// <summary>
		/// Handle of the Java class object, read from _members, for code that needs the raw class
		/// reference rather than an instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the runtime the member table of this class, so that method lookups made for this
		/// instance resolve against this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Same Java class handle as class_ref. The runtime compares it with the instance's real
		/// class when choosing how to dispatch a call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type bound to the Java class. An instance whose runtime type differs from
		/// this is of a managed subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java instance. The transfer value says whether this wrapper adopts the
		/// incoming reference or only borrows it.
		/// </summary>
		protected RENVETOOnRollCurtainSeekBar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnRollCurtainSeekBar']/constructor[@name='RENVETOOnRollCurtainSeekBar' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe RENVETOOnRollCurtainSeekBar (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when the Java side created this object first and is
			// activating its managed peer. Creating a second Java instance here would split the
			// pair, so construction stops.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// One JNI argument slot on the stack. It holds the context handle for the Java
				// constructor call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context is passed to Java as a null reference rather than throwing here.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// GetType() is passed so that a managed subclass is created as its own Java class,
				// not as the base class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
				// The peer handle must be set before FinishCreateInstance runs the Java
				// constructor, so that callbacks made during construction can find this managed
				// object.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			} finally {
				// Keeps context reachable until the native calls have finished with its handle.
				// Otherwise it could be collected and its reference released while Java is still
				// using it.
				global::System.GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnRollCurtainSeekBar']/constructor[@name='RENVETOOnRollCurtainSeekBar' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe RENVETOOnRollCurtainSeekBar (global::Android.Content.Context context, global::Android.Util.IAttributeSet? attrs) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the one-argument constructor: a peer already attached by Java
			// activation means no new Java object is made.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// Two slots, in the order of the JNI signature: the context first, then the
				// attribute set.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// A null attribute set becomes a null Java reference, which the signature allows.
				__args [1] = new JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
				// Same order as the one-argument form. The instance is started with the caller's
				// runtime type, the handle is attached, and then the Java constructor matching
				// this signature runs.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", this, __args);
			} finally {
				// Both reference arguments are kept alive across the native calls because only
				// their raw handles were copied into the argument slots.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (attrs);
			}
		}


		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnRollCurtainSeekBar']/constructor[@name='RENVETOOnRollCurtainSeekBar' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet'] and parameter[3][@type='int']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
		public unsafe RENVETOOnRollCurtainSeekBar (global::Android.Content.Context context, global::Android.Util.IAttributeSet? attrs, int defStyleAttr) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Guard against creating a second Java instance when the peer already exists.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// Three slots, matching the signature: context, attribute set, then the int style
				// attribute.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
				// defStyleAttr is passed by value as a JNI int. It is a plain number, so it needs
				// no keep-alive.
				__args [2] = new JniArgumentValue (defStyleAttr);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", this, __args);
			} finally {
				// The int argument is absent here because only reference-typed arguments need to
				// be held while their handles are in use.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (attrs);
			}
		}

		/// <summary>
		/// Caches the callback delegate for the Java getProgress call into managed code. It stays
		/// null until the first request.
		/// </summary>
		static Delegate cb_getProgress;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate on first use and returns the same one afterwards. JNINativeWrapper
		/// wraps it so the runtime can register it for Java.
		/// </summary>
		static Delegate GetGetProgressHandler ()
		{
			if (cb_getProgress == null)
				cb_getProgress = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetProgress);
			return cb_getProgress;
		}

		/// <summary>
		/// Entry point from Java: the handle is resolved to the existing managed peer without
		/// taking ownership, then the virtual Progress getter runs, which may be a subclass
		/// override.
		/// </summary>
		static int n_GetProgress (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the handle belongs to the JNI call frame and must not be
			// released by the wrapper.
			global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Progress;
		}
#pragma warning restore 0169

		static Delegate cb_setProgress_I;
#pragma warning disable 0169
		static Delegate GetSetProgress_IHandler ()
		{
			if (cb_setProgress_I == null)
				cb_setProgress_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetProgress_I);
			return cb_setProgress_I;
		}

		static void n_SetProgress_I (IntPtr jnienv, IntPtr native__this, int progress)
		{
			global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Progress = progress;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads and writes the Java progress value. Nothing is clamped or checked on the managed
		/// side; any range handling is left to the Java methods.
		/// </summary>
		public virtual unsafe int Progress {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnRollCurtainSeekBar']/method[@name='getProgress' and count(parameter)=0]"
			[Register ("getProgress", "()I", "GetGetProgressHandler")]
			get {
				// The key is the method name joined to its JNI signature. _members uses it to look
				// up and cache the method ID.
				const string __id = "getProgress.()I";
				// The virtual invocation means a Java subclass override of getProgress is
				// honoured.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
			[Register ("setProgress", "(I)V", "GetSetProgress_IHandler")]
			set {
				const string __id = "setProgress.(I)V";
				// The new value travels in a single JNI int slot.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to getProgressY. It is read-only, so no setter callback
		/// exists.
		/// </summary>
		static Delegate cb_getProgressY;
#pragma warning disable 0169
		static Delegate GetGetProgressYHandler ()
		{
			if (cb_getProgressY == null)
				cb_getProgressY = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetProgressY);
			return cb_getProgressY;
		}

		/// <summary>
		/// Resolves the managed peer and returns its ProgressY, which lets a managed subclass
		/// supply the float.
		/// </summary>
		static float n_GetProgressY (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ProgressY;
		}
#pragma warning restore 0169

		/// <summary>
		/// Float value read from Java getProgressY. No setter is bound for it.
		/// </summary>
		public virtual unsafe float ProgressY {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnRollCurtainSeekBar']/method[@name='getProgressY' and count(parameter)=0]"
			[Register ("getProgressY", "()F", "GetGetProgressYHandler")]
			get {
				const string __id = "getProgressY.()F";
				// Single-precision invoke, matching the F return type in the signature.
				return _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to getBitmap that are routed to managed code.
		/// </summary>
		static Delegate cb_getBitmap_I;
#pragma warning disable 0169
		static Delegate GetGetBitmap_IHandler ()
		{
			if (cb_getBitmap_I == null)
				cb_getBitmap_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetBitmap_I);
			return cb_getBitmap_I;
		}

		/// <summary>
		/// Returns a new local reference to the managed result's Java object for the Java caller. A
		/// null bitmap becomes a null handle.
		/// </summary>
		static IntPtr n_GetBitmap_I (IntPtr jnienv, IntPtr native__this, int resId)
		{
			global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle creates a fresh local reference, so the Java caller receives a
			// reference that it can own.
			return JNIEnv.ToLocalJniHandle (__this.GetBitmap (resId));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnRollCurtainSeekBar']/method[@name='getBitmap' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getBitmap", "(I)Landroid/graphics/Bitmap;", "GetGetBitmap_IHandler")]
		public virtual unsafe global::Android.Graphics.Bitmap? GetBitmap (int resId)
		{
			// Passes resId through as an int. What it identifies is up to the Java method.
			const string __id = "getBitmap.(I)Landroid/graphics/Bitmap;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (resId);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// The returned local reference is adopted by the wrapper (TransferLocalRef). A null
			// Java result gives a null managed bitmap.
			return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_resizeImage_Landroid_graphics_Bitmap_FF;
#pragma warning disable 0169
		static Delegate GetResizeImage_Landroid_graphics_Bitmap_FFHandler ()
		{
			if (cb_resizeImage_Landroid_graphics_Bitmap_FF == null)
				cb_resizeImage_Landroid_graphics_Bitmap_FF = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, float, float, IntPtr>) n_ResizeImage_Landroid_graphics_Bitmap_FF);
			return cb_resizeImage_Landroid_graphics_Bitmap_FF;
		}

		/// <summary>
		/// Java-to-managed path for resizeImage: both the peer and the bitmap argument are wrapped
		/// without taking ownership, and the managed result is handed back as a new local
		/// reference.
		/// </summary>
		static IntPtr n_ResizeImage_Landroid_graphics_Bitmap_FF (IntPtr jnienv, IntPtr native__this, IntPtr native_bitmap, float width, float height)
		{
			global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Kept as nullable because Java may pass a null bitmap, and it is forwarded unchanged.
			global::Android.Graphics.Bitmap? bitmap = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_bitmap, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ResizeImage (bitmap, width, height));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnRollCurtainSeekBar']/method[@name='resizeImage' and count(parameter)=3 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='float'] and parameter[3][@type='float']]"
		[Register ("resizeImage", "(Landroid/graphics/Bitmap;FF)Landroid/graphics/Bitmap;", "GetResizeImage_Landroid_graphics_Bitmap_FFHandler")]
		public virtual unsafe global::Android.Graphics.Bitmap? ResizeImage (global::Android.Graphics.Bitmap? bitmap, float width, float height)
		{
			// Method ID key for resizeImage, taking a bitmap plus two floats and returning a
			// bitmap.
			const string __id = "resizeImage.(Landroid/graphics/Bitmap;FF)Landroid/graphics/Bitmap;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null bitmap is sent as a null reference. The width and height follow as JNI
				// floats in signature order.
				__args [0] = new JniArgumentValue ((bitmap == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bitmap).Handle);
				__args [1] = new JniArgumentValue (width);
				__args [2] = new JniArgumentValue (height);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps and adopts the returned local reference. The result may be a different
				// bitmap object from the one passed in.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Holds the input bitmap until the native call is over, since only its handle was
				// placed in the argument slot.
				global::System.GC.KeepAlive (bitmap);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to setBlindsType that reach a managed override.
		/// </summary>
		static Delegate cb_setBlindsType_Z;
#pragma warning disable 0169
		static Delegate GetSetBlindsType_ZHandler ()
		{
			if (cb_setBlindsType_Z == null)
				cb_setBlindsType_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetBlindsType_Z);
			return cb_setBlindsType_Z;
		}

		/// <summary>
		/// Resolves the peer and forwards the boolean to the virtual SetBlindsType.
		/// </summary>
		static void n_SetBlindsType_Z (IntPtr jnienv, IntPtr native__this, bool blindsType)
		{
			global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetBlindsType (blindsType);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnRollCurtainSeekBar']/method[@name='setBlindsType' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setBlindsType", "(Z)V", "GetSetBlindsType_ZHandler")]
		public virtual unsafe void SetBlindsType (bool blindsType)
		{
			// Forwards the flag to Java setBlindsType. The effect of true or false is defined by
			// the Java class.
			const string __id = "setBlindsType.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (blindsType);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for the setInvertedProgress callback.
		/// </summary>
		static Delegate cb_setInvertedProgress_Z;
#pragma warning disable 0169
		static Delegate GetSetInvertedProgress_ZHandler ()
		{
			if (cb_setInvertedProgress_Z == null)
				cb_setInvertedProgress_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetInvertedProgress_Z);
			return cb_setInvertedProgress_Z;
		}

		/// <summary>
		/// Resolves the peer and forwards the flag to the virtual SetInvertedProgress.
		/// </summary>
		static void n_SetInvertedProgress_Z (IntPtr jnienv, IntPtr native__this, bool invertedProgress)
		{
			global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetInvertedProgress (invertedProgress);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnRollCurtainSeekBar']/method[@name='setInvertedProgress' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setInvertedProgress", "(Z)V", "GetSetInvertedProgress_ZHandler")]
		public virtual unsafe void SetInvertedProgress (bool invertedProgress)
		{
			// Forwards the flag to Java setInvertedProgress unchanged. No managed state is kept.
			const string __id = "setInvertedProgress.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (invertedProgress);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for the setIsClickable callback.
		/// </summary>
		static Delegate cb_setIsClickable_Z;
#pragma warning disable 0169
		static Delegate GetSetIsClickable_ZHandler ()
		{
			if (cb_setIsClickable_Z == null)
				cb_setIsClickable_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetIsClickable_Z);
			return cb_setIsClickable_Z;
		}

		/// <summary>
		/// Resolves the peer and forwards the flag to the virtual SetIsClickable.
		/// </summary>
		static void n_SetIsClickable_Z (IntPtr jnienv, IntPtr native__this, bool isClickable)
		{
			global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetIsClickable (isClickable);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnRollCurtainSeekBar']/method[@name='setIsClickable' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setIsClickable", "(Z)V", "GetSetIsClickable_ZHandler")]
		public virtual unsafe void SetIsClickable (bool isClickable)
		{
			// This is the Java setIsClickable method of this class, separate from the inherited
			// View Clickable property.
			const string __id = "setIsClickable.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (isClickable);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for the setMaxValue callback.
		/// </summary>
		static Delegate cb_setMaxValue_I;
#pragma warning disable 0169
		static Delegate GetSetMaxValue_IHandler ()
		{
			if (cb_setMaxValue_I == null)
				cb_setMaxValue_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMaxValue_I);
			return cb_setMaxValue_I;
		}

		/// <summary>
		/// Resolves the peer and forwards max to the virtual SetMaxValue.
		/// </summary>
		static void n_SetMaxValue_I (IntPtr jnienv, IntPtr native__this, int max)
		{
			global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetMaxValue (max);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnRollCurtainSeekBar']/method[@name='setMaxValue' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setMaxValue", "(I)V", "GetSetMaxValue_IHandler")]
		public virtual unsafe void SetMaxValue (int max)
		{
			// Sends max to Java as an int. No check against the minimum is done here, so the order
			// of SetMinValue and SetMaxValue calls is not enforced on this side.
			const string __id = "setMaxValue.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (max);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for the setMinValue callback.
		/// </summary>
		static Delegate cb_setMinValue_I;
#pragma warning disable 0169
		static Delegate GetSetMinValue_IHandler ()
		{
			if (cb_setMinValue_I == null)
				cb_setMinValue_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMinValue_I);
			return cb_setMinValue_I;
		}

		/// <summary>
		/// Resolves the peer and forwards min to the virtual SetMinValue.
		/// </summary>
		static void n_SetMinValue_I (IntPtr jnienv, IntPtr native__this, int min)
		{
			global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetMinValue (min);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnRollCurtainSeekBar']/method[@name='setMinValue' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setMinValue", "(I)V", "GetSetMinValue_IHandler")]
		public virtual unsafe void SetMinValue (int min)
		{
			// Sends min to Java as an int without any managed-side validation.
			const string __id = "setMinValue.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (min);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for the setOffline callback.
		/// </summary>
		static Delegate cb_setOffline_Z;
#pragma warning disable 0169
		static Delegate GetSetOffline_ZHandler ()
		{
			if (cb_setOffline_Z == null)
				cb_setOffline_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetOffline_Z);
			return cb_setOffline_Z;
		}

		/// <summary>
		/// Resolves the peer and forwards the flag to the virtual SetOffline.
		/// </summary>
		static void n_SetOffline_Z (IntPtr jnienv, IntPtr native__this, bool offline)
		{
			global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetOffline (offline);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnRollCurtainSeekBar']/method[@name='setOffline' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setOffline", "(Z)V", "GetSetOffline_ZHandler")]
		public virtual unsafe void SetOffline (bool offline)
		{
			// Forwards the offline flag to Java. Any change in drawing or behaviour comes from the
			// Java class.
			const string __id = "setOffline.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (offline);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for Java calls to setOnProgressChangeListener routed to managed code.
		/// </summary>
		static Delegate cb_setOnProgressChangeListener_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_OnProgressChangeListener_;
#pragma warning disable 0169
		static Delegate GetSetOnProgressChangeListener_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_OnProgressChangeListener_Handler ()
		{
			if (cb_setOnProgressChangeListener_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_OnProgressChangeListener_ == null)
				cb_setOnProgressChangeListener_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_OnProgressChangeListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnProgressChangeListener_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_OnProgressChangeListener_);
			return cb_setOnProgressChangeListener_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_OnProgressChangeListener_;
		}

		/// <summary>
		/// Wraps the incoming listener handle as the managed interface. A Java object without a
		/// managed peer is presented through IOnProgressChangeListenerInvoker.
		/// </summary>
		static void n_SetOnProgressChangeListener_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_OnProgressChangeListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_onProgressChangeListener)
		{
			global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The null-forgiving operator only silences the compiler; a null Java listener still
			// arrives as null and is passed on.
			global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar.IOnProgressChangeListener onProgressChangeListener = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar.IOnProgressChangeListener> (native_onProgressChangeListener, JniHandleOwnership.DoNotTransfer)!;
			__this.SetOnProgressChangeListener (onProgressChangeListener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnRollCurtainSeekBar']/method[@name='setOnProgressChangeListener' and count(parameter)=1 and parameter[1][@type='com.renveto.widget.RENVETOOnRollCurtainSeekBar.OnProgressChangeListener']]"
		[Register ("setOnProgressChangeListener", "(Lcom/renveto/widget/RENVETOOnRollCurtainSeekBar$OnProgressChangeListener;)V", "GetSetOnProgressChangeListener_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_OnProgressChangeListener_Handler")]
		public virtual unsafe void SetOnProgressChangeListener (global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar.IOnProgressChangeListener? onProgressChangeListener)
		{
			// The events below install their implementor through this same setter, so a direct
			// call and event subscription share one listener slot.
			const string __id = "setOnProgressChangeListener.(Lcom/renveto/widget/RENVETOOnRollCurtainSeekBar$OnProgressChangeListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passing null sends a null reference, which is how the event remove path detaches
				// the listener.
				__args [0] = new JniArgumentValue ((onProgressChangeListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onProgressChangeListener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener wrapper alive during the call so its handle stays valid.
				global::System.GC.KeepAlive (onProgressChangeListener);
			}
		}

		/// <summary>
		/// Delegate cache for the setProgressBarUnitSring callback. The name is kept exactly as the
		/// Java method spells it.
		/// </summary>
		static Delegate cb_setProgressBarUnitSring_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetProgressBarUnitSring_Ljava_lang_String_Handler ()
		{
			if (cb_setProgressBarUnitSring_Ljava_lang_String_ == null)
				cb_setProgressBarUnitSring_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetProgressBarUnitSring_Ljava_lang_String_);
			return cb_setProgressBarUnitSring_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java string to a managed string without releasing the caller's reference,
		/// then calls the virtual setter.
		/// </summary>
		static void n_SetProgressBarUnitSring_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_progressBarUnitSring)
		{
			global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null Java string gives a null managed string.
			string? progressBarUnitSring = JNIEnv.GetString (native_progressBarUnitSring, JniHandleOwnership.DoNotTransfer);
			__this.SetProgressBarUnitSring (progressBarUnitSring);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnRollCurtainSeekBar']/method[@name='setProgressBarUnitSring' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setProgressBarUnitSring", "(Ljava/lang/String;)V", "GetSetProgressBarUnitSring_Ljava_lang_String_Handler")]
		public virtual unsafe void SetProgressBarUnitSring (string? progressBarUnitSring)
		{
			const string __id = "setProgressBarUnitSring.(Ljava/lang/String;)V";
			// A new Java string is created as a local reference for the call.
			IntPtr native_progressBarUnitSring = JNIEnv.NewString (progressBarUnitSring);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_progressBarUnitSring);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The local reference is freed in finally, so it is released even when the Java
				// call throws.
				JNIEnv.DeleteLocalRef (native_progressBarUnitSring);
			}
		}

		/// <summary>
		/// Delegate cache for the setProgressTextColor callback.
		/// </summary>
		static Delegate cb_setProgressTextColor_I;
#pragma warning disable 0169
		static Delegate GetSetProgressTextColor_IHandler ()
		{
			if (cb_setProgressTextColor_I == null)
				cb_setProgressTextColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetProgressTextColor_I);
			return cb_setProgressTextColor_I;
		}

		/// <summary>
		/// Resolves the peer and forwards the int colour to the virtual SetProgressTextColor.
		/// </summary>
		static void n_SetProgressTextColor_I (IntPtr jnienv, IntPtr native__this, int textPaintColor)
		{
			global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetProgressTextColor (textPaintColor);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnRollCurtainSeekBar']/method[@name='setProgressTextColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setProgressTextColor", "(I)V", "GetSetProgressTextColor_IHandler")]
		public virtual unsafe void SetProgressTextColor (int textPaintColor)
		{
			// The colour int is passed through unchanged. How its bits are read is decided by the
			// Java side.
			const string __id = "setProgressTextColor.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (textPaintColor);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for the setProgressTextShow callback.
		/// </summary>
		static Delegate cb_setProgressTextShow_Z;
#pragma warning disable 0169
		static Delegate GetSetProgressTextShow_ZHandler ()
		{
			if (cb_setProgressTextShow_Z == null)
				cb_setProgressTextShow_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetProgressTextShow_Z);
			return cb_setProgressTextShow_Z;
		}

		/// <summary>
		/// Resolves the peer and forwards the flag to the virtual SetProgressTextShow.
		/// </summary>
		static void n_SetProgressTextShow_Z (IntPtr jnienv, IntPtr native__this, bool progressTextShow)
		{
			global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetProgressTextShow (progressTextShow);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnRollCurtainSeekBar']/method[@name='setProgressTextShow' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setProgressTextShow", "(Z)V", "GetSetProgressTextShow_ZHandler")]
		public virtual unsafe void SetProgressTextShow (bool progressTextShow)
		{
			// Forwards the show flag to Java setProgressTextShow.
			const string __id = "setProgressTextShow.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (progressTextShow);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for the setProgressTextSize callback.
		/// </summary>
		static Delegate cb_setProgressTextSize_I;
#pragma warning disable 0169
		static Delegate GetSetProgressTextSize_IHandler ()
		{
			if (cb_setProgressTextSize_I == null)
				cb_setProgressTextSize_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetProgressTextSize_I);
			return cb_setProgressTextSize_I;
		}

		/// <summary>
		/// Resolves the peer and forwards textSize to the virtual SetProgressTextSize.
		/// </summary>
		static void n_SetProgressTextSize_I (IntPtr jnienv, IntPtr native__this, int textSize)
		{
			global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetProgressTextSize (textSize);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnRollCurtainSeekBar']/method[@name='setProgressTextSize' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setProgressTextSize", "(I)V", "GetSetProgressTextSize_IHandler")]
		public virtual unsafe void SetProgressTextSize (int textSize)
		{
			// Sends the size as an int. The unit it is read in is set by the Java method.
			const string __id = "setProgressTextSize.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (textSize);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Adding a handler reuses the implementor held in the weak reference, or else creates one
		/// with __CreateIOnProgressChangeListenerImplementor and installs it through
		/// SetOnProgressChangeListener. The handler is then added to that implementor's progress
		/// delegate.
		/// </summary>
		public event global::System.EventHandler<ProgressChangedEventArgs> ProgressChanged {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar.IOnProgressChangeListener, global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar.IOnProgressChangeListenerImplementor> (
						ref weak_implementor_SetOnProgressChangeListener,
						__CreateIOnProgressChangeListenerImplementor,
						SetOnProgressChangeListener,
						(__h) => __h.OnProgressChangedHandler += value);
			}
			// Removes the handler from the shared implementor. When __IsEmpty reports that none of
			// the three delegates has subscribers, the Java listener is cleared by passing null.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar.IOnProgressChangeListener, global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar.IOnProgressChangeListenerImplementor>(
						ref weak_implementor_SetOnProgressChangeListener,
						global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar.IOnProgressChangeListenerImplementor.__IsEmpty,
						__v => SetOnProgressChangeListener (null),
						(__h) => __h.OnProgressChangedHandler -= value);
			}
		}

		/// <summary>
		/// Uses the same implementor and weak reference as ProgressChanged, so subscribing to any
		/// of the three events installs a single shared listener.
		/// </summary>
		public event global::System.EventHandler<StartTrackingTouchEventArgs> StartTrackingTouch {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar.IOnProgressChangeListener, global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar.IOnProgressChangeListenerImplementor> (
						ref weak_implementor_SetOnProgressChangeListener,
						__CreateIOnProgressChangeListenerImplementor,
						SetOnProgressChangeListener,
						(__h) => __h.OnStartTrackingTouchHandler += value);
			}
			// Clears the Java listener only when the start, stop and progress delegates are all
			// empty. Removing the last StartTrackingTouch handler alone leaves the other events
			// working.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar.IOnProgressChangeListener, global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar.IOnProgressChangeListenerImplementor>(
						ref weak_implementor_SetOnProgressChangeListener,
						global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar.IOnProgressChangeListenerImplementor.__IsEmpty,
						__v => SetOnProgressChangeListener (null),
						(__h) => __h.OnStartTrackingTouchHandler -= value);
			}
		}

		/// <summary>
		/// Also shares the one implementor, and adds to its stop-tracking delegate.
		/// </summary>
		public event global::System.EventHandler<StopTrackingTouchEventArgs> StopTrackingTouch {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar.IOnProgressChangeListener, global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar.IOnProgressChangeListenerImplementor> (
						ref weak_implementor_SetOnProgressChangeListener,
						__CreateIOnProgressChangeListenerImplementor,
						SetOnProgressChangeListener,
						(__h) => __h.OnStopTrackingTouchHandler += value);
			}
			// Same shared teardown rule: the listener is detached only once all three delegates
			// are null.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar.IOnProgressChangeListener, global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar.IOnProgressChangeListenerImplementor>(
						ref weak_implementor_SetOnProgressChangeListener,
						global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar.IOnProgressChangeListenerImplementor.__IsEmpty,
						__v => SetOnProgressChangeListener (null),
						(__h) => __h.OnStopTrackingTouchHandler -= value);
			}
		}

		/// <summary>
		/// Weak, so this field alone does not keep the implementor alive. The Java side's reference
		/// to the installed listener is what holds it while it is in use.
		/// </summary>
		System.WeakReference? weak_implementor_SetOnProgressChangeListener;
		/// <summary>
		/// Factory used by the event add paths. It passes this seek bar as the sender that handlers
		/// will receive.
		/// </summary>
		global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar.IOnProgressChangeListenerImplementor __CreateIOnProgressChangeListenerImplementor ()
		{
			// A new implementor is created only when the weak reference has no live target.
			return new global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar.IOnProgressChangeListenerImplementor (this);
		}

		/// <summary>
		/// Member table for the Java class, keyed by its JNI name. Every forwarding call above
		/// resolves its method IDs through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/RENVETOOnRollCurtainSeekBar", typeof (RENVETOOnRollCurtainSeekBar));
		[global::Android.Runtime.Register ("com/renveto/widget/RENVETOOnRollCurtainSeekBar$OnProgressChangeListener", DoNotGenerateAcw=true)]
		internal class IOnProgressChangeListenerInvoker : global::Java.Lang.Object, IOnProgressChangeListener {
			/// <summary>
			/// Global reference to the wrapped object's own class, not the interface. Method IDs
			/// are looked up on it, so the object's actual implementation is found.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Handle of the listener interface class, used only by Validate for the instance
			/// check.
			/// </summary>
			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			/// <summary>
			/// Returns the object's concrete class, so runtime dispatch checks compare against the
			/// real implementing class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get {
					return class_ref;
				}
			}

			protected override global::System.Type ThresholdType {
				get {
					return _members.ManagedPeerType;
				}
			}

			/// <summary>
			/// Convenience wrapper that returns an existing peer for the handle or creates a
			/// wrapper for it.
			/// </summary>
			public static IOnProgressChangeListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnProgressChangeListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor sees the handle, so a wrong object is rejected
			/// before any wrapper is set up.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				// Throws InvalidCastException, naming the real Java class, when the object does
				// not implement the listener interface.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.renveto.widget.RENVETOOnRollCurtainSeekBar.OnProgressChangeListener"));
				return handle;
			}

			/// <summary>
			/// Frees the class global reference and then zeroes the field, so a second Dispose does
			/// not delete it again.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Takes the object's class as a local reference, promotes it to a global reference
			/// that outlives this JNI frame, and then frees the local one.
			/// </summary>
			public IOnProgressChangeListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Delegate cache for Java invoking onProgressChanged on a managed implementation of
			/// the interface.
			/// </summary>
			static Delegate cb_onProgressChanged_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_IZ;
#pragma warning disable 0169
			static Delegate GetOnProgressChanged_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_IZHandler ()
			{
				if (cb_onProgressChanged_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_IZ == null)
					cb_onProgressChanged_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_IZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, bool>) n_OnProgressChanged_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_IZ);
				return cb_onProgressChanged_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_IZ;
			}

			/// <summary>
			/// Resolves the listener and the seek bar from their handles without ownership, then
			/// passes the int and bool through unchanged.
			/// </summary>
			static void n_OnProgressChanged_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_IZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, bool p2)
			{
				global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar.IOnProgressChangeListener __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar.IOnProgressChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar? p0 = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				__this.OnProgressChanged (p0, p1, p2);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cached per instance. It starts as zero and is filled on the first
			/// OnProgressChanged call.
			/// </summary>
			IntPtr id_onProgressChanged_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_IZ;
			public unsafe void OnProgressChanged (global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar? p0, int p1, bool p2)
			{
				// The lookup uses class_ref, the concrete class, so each invoker resolves the ID
				// against its own object's class.
				if (id_onProgressChanged_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_IZ == IntPtr.Zero)
					id_onProgressChanged_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_IZ = JNIEnv.GetMethodID (class_ref, "onProgressChanged", "(Lcom/renveto/widget/RENVETOOnRollCurtainSeekBar;IZ)V");
				// Three values in signature order: the seek bar handle (null if absent), then the
				// int, then the boolean.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
					// Calls the Java method on the wrapped object. Any exception it raises is
					// surfaced by the runtime.
					JNIEnv.CallVoidMethod (  Handle, id_onProgressChanged_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_IZ, __args);
			}

			/// <summary>
			/// Delegate cache for Java invoking onStartTrackingTouch on a managed listener.
			/// </summary>
			static Delegate cb_onStartTrackingTouch_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_;
#pragma warning disable 0169
			static Delegate GetOnStartTrackingTouch_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_Handler ()
			{
				if (cb_onStartTrackingTouch_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_ == null)
					cb_onStartTrackingTouch_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnStartTrackingTouch_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_);
				return cb_onStartTrackingTouch_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_;
			}

			/// <summary>
			/// Resolves both handles without ownership and calls the managed OnStartTrackingTouch.
			/// </summary>
			static void n_OnStartTrackingTouch_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar.IOnProgressChangeListener __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar.IOnProgressChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar? p0 = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				__this.OnStartTrackingTouch (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Lazily filled per-instance method ID for onStartTrackingTouch.
			/// </summary>
			IntPtr id_onStartTrackingTouch_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_;
			public unsafe void OnStartTrackingTouch (global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar? p0)
			{
				if (id_onStartTrackingTouch_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_ == IntPtr.Zero)
					id_onStartTrackingTouch_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_ = JNIEnv.GetMethodID (class_ref, "onStartTrackingTouch", "(Lcom/renveto/widget/RENVETOOnRollCurtainSeekBar;)V");
				JValue* __args = stackalloc JValue [1];
				// A null seek bar is sent as a null reference.
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JNIEnv.CallVoidMethod (  Handle, id_onStartTrackingTouch_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_, __args);
			}

			/// <summary>
			/// Delegate cache for Java invoking onStopTrackingTouch on a managed listener.
			/// </summary>
			static Delegate cb_onStopTrackingTouch_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_;
#pragma warning disable 0169
			static Delegate GetOnStopTrackingTouch_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_Handler ()
			{
				if (cb_onStopTrackingTouch_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_ == null)
					cb_onStopTrackingTouch_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnStopTrackingTouch_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_);
				return cb_onStopTrackingTouch_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_;
			}

			/// <summary>
			/// Resolves both handles without ownership and calls the managed OnStopTrackingTouch.
			/// </summary>
			static void n_OnStopTrackingTouch_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar.IOnProgressChangeListener __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar.IOnProgressChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar? p0 = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				__this.OnStopTrackingTouch (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Lazily filled per-instance method ID for onStopTrackingTouch.
			/// </summary>
			IntPtr id_onStopTrackingTouch_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_;
			public unsafe void OnStopTrackingTouch (global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar? p0)
			{
				if (id_onStopTrackingTouch_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_ == IntPtr.Zero)
					id_onStopTrackingTouch_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_ = JNIEnv.GetMethodID (class_ref, "onStopTrackingTouch", "(Lcom/renveto/widget/RENVETOOnRollCurtainSeekBar;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Invokes the Java onStopTrackingTouch on the wrapped object with the single seek
				// bar argument.
				JNIEnv.CallVoidMethod (  Handle, id_onStopTrackingTouch_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_, __args);
			}

			/// <summary>
			/// Member table for the listener interface class. java_class_ref and JniPeerMembers
			/// both read it.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/RENVETOOnRollCurtainSeekBar$OnProgressChangeListener", typeof (IOnProgressChangeListenerInvoker));
		}

		/// <summary>
		/// Carries the three onProgressChanged arguments to ProgressChanged handlers exactly as
		/// Java supplied them.
		/// </summary>
		public class ProgressChangedEventArgs : global::System.EventArgs
		{
			/// <summary>
			/// Stores the arguments as given. The setters are private, so a handler cannot change
			/// what later handlers see.
			/// </summary>
			public ProgressChangedEventArgs (global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar? p0, int p1, bool p2)
			{
				P0 = p0;
				P1 = p1;
				P2 = p2;
			}

			public global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar? P0 { get; private set; }

			public int P1 { get; private set; }

			public bool P2 { get; private set; }
		}

		/// <summary>
		/// Carries the single onStartTrackingTouch argument to StartTrackingTouch handlers.
		/// </summary>
		public class StartTrackingTouchEventArgs : global::System.EventArgs
		{
			/// <summary>
			/// Only stores the seek bar reference; no check is made that it matches the sender.
			/// </summary>
			public StartTrackingTouchEventArgs (global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar? p0)
			{
				P0 = p0;
			}

			public global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar? P0 { get; private set; }
		}

		/// <summary>
		/// Carries the single onStopTrackingTouch argument to StopTrackingTouch handlers.
		/// </summary>
		public class StopTrackingTouchEventArgs : global::System.EventArgs
		{
			/// <summary>
			/// Only stores the seek bar reference, as the Java callback supplied it.
			/// </summary>
			public StopTrackingTouchEventArgs (global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar? p0)
			{
				P0 = p0;
			}

			public global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar? P0 { get; private set; }
		}

		/// <summary>
		/// Java-visible object, registered under its own Java class name, that receives the three
		/// listener callbacks and turns them into the managed events.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/renveto/widget/RENVETOOnRollCurtainSeekBar_OnProgressChangeListenerImplementor")]
		internal sealed class IOnProgressChangeListenerImplementor : global::Java.Lang.Object, IOnProgressChangeListener {
			/// <summary>
			/// The object reported as sender to every handler. The event add paths pass the owning
			/// seek bar here.
			/// </summary>
			object sender;

			/// <summary>
			/// Multicast delegates behind the events. The event accessors add and remove handlers
			/// directly on these fields.
			/// </summary>
			public global::System.EventHandler<ProgressChangedEventArgs>? OnProgressChangedHandler;
			public global::System.EventHandler<StartTrackingTouchEventArgs>? OnStartTrackingTouchHandler;
			public global::System.EventHandler<StopTrackingTouchEventArgs>? OnStopTrackingTouchHandler;

			/// <summary>
			/// Creates the Java instance with its no-argument constructor and adopts the local
			/// reference that comes back.
			/// </summary>
			public IOnProgressChangeListenerImplementor (object sender) :
				base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/renveto/widget/RENVETOOnRollCurtainSeekBar_OnProgressChangeListenerImplementor", "()V"), 
					JniHandleOwnership.TransferLocalRef)
			{
				// Finishes the Java construction on the handle that is now attached, and only then
				// records the sender.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// A callback with no subscribers returns without allocating event args.
			/// </summary>
			public void OnProgressChanged (global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar? p0, int p1, bool p2)
			{
				// Copying to a local first means an unsubscribe on another thread between the null
				// check and the call cannot cause a null invocation.
				var __h = OnProgressChangedHandler;
				if (__h == null)
					return;
				__h (sender, new ProgressChangedEventArgs (p0, p1, p2));
			}

			/// <summary>
			/// Raises StartTrackingTouch with the seek bar from Java, or does nothing when no
			/// handler is attached.
			/// </summary>
			public void OnStartTrackingTouch (global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar? p0)
			{
				var __h = OnStartTrackingTouchHandler;
				if (__h == null)
					return;
				__h (sender, new StartTrackingTouchEventArgs (p0));
			}

			/// <summary>
			/// Raises StopTrackingTouch the same way, using the same snapshot-then-call pattern.
			/// </summary>
			public void OnStopTrackingTouch (global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar? p0)
			{
				var __h = OnStopTrackingTouchHandler;
				if (__h == null)
					return;
				__h (sender, new StopTrackingTouchEventArgs (p0));
			}

			/// <summary>
			/// True only when all three delegates are null. The event remove paths use it to decide
			/// whether to detach the Java listener.
			/// </summary>
			internal static bool __IsEmpty (IOnProgressChangeListenerImplementor value)
			{
				return value.OnProgressChangedHandler == null && value.OnStartTrackingTouchHandler == null && value.OnStopTrackingTouchHandler == null;
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnRollCurtainSeekBar']/interface[@name='OnProgressChangeListener']"
		[global::Android.Runtime.Register ("com/renveto/widget/RENVETOOnRollCurtainSeekBar$OnProgressChangeListener", "", "Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar/IOnProgressChangeListenerInvoker")]
		public interface IOnProgressChangeListener : IJavaObject, IDisposable, IJavaPeerable {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnRollCurtainSeekBar']/interface[@name='OnProgressChangeListener']/method[@name='onProgressChanged' and count(parameter)=3 and parameter[1][@type='com.renveto.widget.RENVETOOnRollCurtainSeekBar'] and parameter[2][@type='int'] and parameter[3][@type='boolean']]"
			[Register ("onProgressChanged", "(Lcom/renveto/widget/RENVETOOnRollCurtainSeekBar;IZ)V", "GetOnProgressChanged_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_IZHandler:Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar/IOnProgressChangeListenerInvoker, Shared.Droid.QualaZo")]
			void OnProgressChanged (global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar? p0, int p1, bool p2);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnRollCurtainSeekBar']/interface[@name='OnProgressChangeListener']/method[@name='onStartTrackingTouch' and count(parameter)=1 and parameter[1][@type='com.renveto.widget.RENVETOOnRollCurtainSeekBar']]"
			[Register ("onStartTrackingTouch", "(Lcom/renveto/widget/RENVETOOnRollCurtainSeekBar;)V", "GetOnStartTrackingTouch_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_Handler:Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar/IOnProgressChangeListenerInvoker, Shared.Droid.QualaZo")]
			void OnStartTrackingTouch (global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar? p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnRollCurtainSeekBar']/interface[@name='OnProgressChangeListener']/method[@name='onStopTrackingTouch' and count(parameter)=1 and parameter[1][@type='com.renveto.widget.RENVETOOnRollCurtainSeekBar']]"
			[Register ("onStopTrackingTouch", "(Lcom/renveto/widget/RENVETOOnRollCurtainSeekBar;)V", "GetOnStopTrackingTouch_Lcom_renveto_widget_RENVETOOnRollCurtainSeekBar_Handler:Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar/IOnProgressChangeListenerInvoker, Shared.Droid.QualaZo")]
			void OnStopTrackingTouch (global::Com.Renveto.Widget.RENVETOOnRollCurtainSeekBar? p0);

		}
	}
}
