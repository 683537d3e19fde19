/*
 * Exposes a Java seek-bar view to C#. Each property and setter here sends its arguments over JNI
 * to the Java method of the same name, using one shared peer-member cache. Each static n_ callback
 * goes the other way, letting Java reach an override in a managed subclass. The constructors
 * create the Java object and bind its handle to the managed instance before any other call can use
 * it. Progress, start-touch and stop-touch notifications all come through one Java listener slot.
 * The three C# events create a single implementor, register it through
 * SetOnProgressChangeListener, and clear the slot once none of them has a handler left.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Renveto.Widget {
	/// <java-name>com/renveto/widget/RENVETOOnWaveSeekBar</java-name>
	[global::Android.Runtime.Register ("com/renveto/widget/RENVETOOnWaveSeekBar", DoNotGenerateAcw=true)]
	public class RENVETOOnWaveSeekBar : global::Android.Views.View {
		/// <summary>
		/// Holds the Java class binding for this view and caches method IDs keyed by strings such
		/// as "getProgress.()I". Every forwarding member below finds its Java method through this
		/// object, so a key whose name or JNI signature differs from the Java method fails only at
		/// run time, on first use.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/RENVETOOnWaveSeekBar", typeof (global::Com.Renveto.Widget.RENVETOOnWaveSeekBar));

		/// <summary>
		/// Raw JNI handle of the Java class, resolved through _members. The listener invoker
		/// further down has its own per-instance class_ref field, which is a different value.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns the shared cache, so the runtime resolves method IDs against this Java class and
		/// not against the base View.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime compares an instance's actual type with ThresholdClass and ThresholdType. A
		/// plain instance gets a normal virtual call. A managed subclass instead gets this class's
		/// own Java implementation, so an override that calls the base member does not loop back
		/// into itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type this binding layer stands for, as recorded in _members.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists instead of creating a new
		/// one. transfer says whether the new peer takes ownership of the passed reference.
		/// </summary>
		protected RENVETOOnWaveSeekBar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnWaveSeekBar']/constructor[@name='RENVETOOnWaveSeekBar' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe RENVETOOnWaveSeekBar (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the runtime is building this peer for a Java object that
			// already exists. Creating a second Java instance here would leave two Java objects
			// for one managed object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Arguments go in a stack buffer that lives only for this call. A null context is
				// sent to Java as a null reference.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// The runtime type is passed, not this class. A managed subclass therefore gets an
				// instance of its own Java wrapper class, and Java virtual calls reach its
				// overrides.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", this.GetType (), __args);
				// The new object arrives as a local reference, and TransferLocalRef makes the peer
				// take it over. The handle is set before FinishCreateInstance runs the Java
				// constructor, so any callback made during that constructor can already find this
				// managed peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			} finally {
				// Keeps the managed context reachable until the JNI calls return. Otherwise its
				// Java handle could be released by a collection in the middle of construction.
				GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnWaveSeekBar']/constructor[@name='RENVETOOnWaveSeekBar' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe RENVETOOnWaveSeekBar (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the one-argument constructor: an existing handle means the Java
			// object is already there.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Two slots are used, and the attribute set may be null, just like the context.
				// The Android inflater usually supplies it when a layout is parsed.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
				// Chooses the Java constructor by its exact signature, so changing the argument
				// list here means changing the signature string too.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", this, __args);
			} finally {
				// Both reference arguments are kept alive until the Java constructor has returned.
				GC.KeepAlive (context);
				GC.KeepAlive (attrs);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnWaveSeekBar']/constructor[@name='RENVETOOnWaveSeekBar' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet'] and parameter[3][@type='int']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
		public unsafe RENVETOOnWaveSeekBar (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs, int defStyleAttr) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return for an already-created Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
				// defStyleAttr is a plain int copied by value into the third slot, so it needs no
				// handle conversion and no KeepAlive.
				__args [2] = new JniArgumentValue (defStyleAttr);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", this, __args);
			} finally {
				// Only the two reference arguments need to outlive the JNI call.
				GC.KeepAlive (context);
				GC.KeepAlive (attrs);
			}
		}

		/// <summary>
		/// Cache for the connector delegate. It is built on first request and reused afterwards.
		/// </summary>
		static Delegate cb_getProgress;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on the Progress getter. The runtime calls it when a
		/// managed subclass overrides Progress, so that Java's getProgress on the subclass's
		/// wrapper lands in n_GetProgress. CreateDelegate wraps the callback so a managed exception
		/// does not cross into Java unhandled.
		/// </summary>
		static Delegate GetGetProgressHandler ()
		{
			if (cb_getProgress == null)
				cb_getProgress = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetProgress);
			return cb_getProgress;
		}

		/// <summary>
		/// Entry point from Java. It finds the managed peer for the borrowed reference without
		/// taking ownership, then reads the virtual Progress property so the subclass override
		/// runs.
		/// </summary>
		static int n_GetProgress (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renveto.Widget.RENVETOOnWaveSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Progress;
		}
#pragma warning restore 0169

		/// <summary>
		/// Connector delegate cache for the setProgress side of the same property.
		/// </summary>
		static Delegate cb_setProgress_I;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on the Progress setter. It is needed only when a managed
		/// subclass overrides the setter.
		/// </summary>
		static Delegate GetSetProgress_IHandler ()
		{
			if (cb_setProgress_I == null)
				cb_setProgress_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetProgress_I);
			return cb_setProgress_I;
		}

		/// <summary>
		/// Java calls this with the raw int. The value goes unchanged to the managed setter, whose
		/// override decides what happens next.
		/// </summary>
		static void n_SetProgress_I (IntPtr jnienv, IntPtr native__this, int progress)
		{
			global::Com.Renveto.Widget.RENVETOOnWaveSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Progress = progress;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnWaveSeekBar']/method[@name='getProgress' and count(parameter)=0]"
		public virtual unsafe int Progress {
			[Register ("getProgress", "()I", "GetGetProgressHandler")]
			get {
				const string __id = "getProgress.()I";
				// Calls through the cached method ID. For a subclass instance this is a
				// non-virtual call to this class's Java method, which is what lets an override
				// call base.Progress safely.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
			// setProgress takes one int and returns nothing, matching (I)V.
			[Register ("setProgress", "(I)V", "GetSetProgress_IHandler")]
			set {
				const string __id = "setProgress.(I)V";
				// The new value is packed as the single argument. Nothing here checks it against
				// the bounds given to SetMinValue or SetMaxValue.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Connector cache for the float-returning getProgressY.
		/// </summary>
		static Delegate cb_getProgressY;
#pragma warning disable 0169
		/// <summary>
		/// Only a getter connector exists, because ProgressY has no setter.
		/// </summary>
		static Delegate GetGetProgressYHandler ()
		{
			if (cb_getProgressY == null)
				cb_getProgressY = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetProgressY);
			return cb_getProgressY;
		}

		/// <summary>
		/// Reads the virtual ProgressY on the managed peer and returns it to Java as a float.
		/// </summary>
		static float n_GetProgressY (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renveto.Widget.RENVETOOnWaveSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ProgressY;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnWaveSeekBar']/method[@name='getProgressY' and count(parameter)=0]"
		public virtual unsafe float ProgressY {
			// ()F means no arguments and a 32-bit float result.
			[Register ("getProgressY", "()F", "GetGetProgressYHandler")]
			get {
				const string __id = "getProgressY.()F";
				// InvokeVirtualSingleMethod is the float form, Single being the .NET name for a
				// 32-bit float.
				return _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
			}
		}

		/// <summary>
		/// Connector cache for setCornerRadius.
		/// </summary>
		static Delegate cb_setCornerRadius_I;
#pragma warning disable 0169
		/// <summary>
		/// Built only when a managed subclass overrides SetCornerRadius.
		/// </summary>
		static Delegate GetSetCornerRadius_IHandler ()
		{
			if (cb_setCornerRadius_I == null)
				cb_setCornerRadius_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetCornerRadius_I);
			return cb_setCornerRadius_I;
		}

		/// <summary>
		/// Hands Java's int to the managed SetCornerRadius unchanged.
		/// </summary>
		static void n_SetCornerRadius_I (IntPtr jnienv, IntPtr native__this, int mmCornerRadius)
		{
			global::Com.Renveto.Widget.RENVETOOnWaveSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCornerRadius (mmCornerRadius);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnWaveSeekBar']/method[@name='setCornerRadius' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setCornerRadius", "(I)V", "GetSetCornerRadius_IHandler")]
		public virtual unsafe void SetCornerRadius (int mmCornerRadius)
		{
			// mmCornerRadius reaches Java as a plain int, with no unit conversion on the managed
			// side.
			const string __id = "setCornerRadius.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (mmCornerRadius);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Connector cache for setIsClickable, a Java method separate from the standard View
		/// clickable setter.
		/// </summary>
		static Delegate cb_setIsClickable_Z;
#pragma warning disable 0169
		/// <summary>
		/// Built when a managed subclass overrides SetIsClickable.
		/// </summary>
		static Delegate GetSetIsClickable_ZHandler ()
		{
			if (cb_setIsClickable_Z == null)
				cb_setIsClickable_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetIsClickable_Z);
			return cb_setIsClickable_Z;
		}

		/// <summary>
		/// The JNI boolean has already been converted to a C# bool by the delegate's signature.
		/// </summary>
		static void n_SetIsClickable_Z (IntPtr jnienv, IntPtr native__this, bool isClickable)
		{
			global::Com.Renveto.Widget.RENVETOOnWaveSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetIsClickable (isClickable);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnWaveSeekBar']/method[@name='setIsClickable' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setIsClickable", "(Z)V", "GetSetIsClickable_ZHandler")]
		public virtual unsafe void SetIsClickable (bool isClickable)
		{
			// (Z)V: one boolean argument, no result.
			const string __id = "setIsClickable.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (isClickable);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Connector cache for setMaxValue.
		/// </summary>
		static Delegate cb_setMaxValue_I;
#pragma warning disable 0169
		/// <summary>
		/// Built when a managed subclass overrides SetMaxValue.
		/// </summary>
		static Delegate GetSetMaxValue_IHandler ()
		{
			if (cb_setMaxValue_I == null)
				cb_setMaxValue_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMaxValue_I);
			return cb_setMaxValue_I;
		}

		/// <summary>
		/// Sends Java's int straight to the managed override.
		/// </summary>
		static void n_SetMaxValue_I (IntPtr jnienv, IntPtr native__this, int max)
		{
			global::Com.Renveto.Widget.RENVETOOnWaveSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMaxValue (max);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnWaveSeekBar']/method[@name='setMaxValue' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setMaxValue", "(I)V", "GetSetMaxValue_IHandler")]
		public virtual unsafe void SetMaxValue (int max)
		{
			// Nothing here requires the maximum to be above the value given to SetMinValue. Each
			// bound is forwarded on its own.
			const string __id = "setMaxValue.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (max);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Connector cache for setMinValue.
		/// </summary>
		static Delegate cb_setMinValue_I;
#pragma warning disable 0169
		/// <summary>
		/// Built when a managed subclass overrides SetMinValue.
		/// </summary>
		static Delegate GetSetMinValue_IHandler ()
		{
			if (cb_setMinValue_I == null)
				cb_setMinValue_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMinValue_I);
			return cb_setMinValue_I;
		}

		/// <summary>
		/// Sends Java's int straight to the managed override.
		/// </summary>
		static void n_SetMinValue_I (IntPtr jnienv, IntPtr native__this, int min)
		{
			global::Com.Renveto.Widget.RENVETOOnWaveSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMinValue (min);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnWaveSeekBar']/method[@name='setMinValue' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setMinValue", "(I)V", "GetSetMinValue_IHandler")]
		public virtual unsafe void SetMinValue (int min)
		{
			// The minimum is forwarded as is, so calling SetMinValue before or after SetMaxValue
			// makes no difference on the managed side.
			const string __id = "setMinValue.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (min);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Connector cache for setOffline.
		/// </summary>
		static Delegate cb_setOffline_Z;
#pragma warning disable 0169
		/// <summary>
		/// Built when a managed subclass overrides SetOffline.
		/// </summary>
		static Delegate GetSetOffline_ZHandler ()
		{
			if (cb_setOffline_Z == null)
				cb_setOffline_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetOffline_Z);
			return cb_setOffline_Z;
		}

		/// <summary>
		/// Passes Java's boolean to the managed SetOffline.
		/// </summary>
		static void n_SetOffline_Z (IntPtr jnienv, IntPtr native__this, bool offline)
		{
			global::Com.Renveto.Widget.RENVETOOnWaveSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetOffline (offline);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnWaveSeekBar']/method[@name='setOffline' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setOffline", "(Z)V", "GetSetOffline_ZHandler")]
		public virtual unsafe void SetOffline (bool offline)
		{
			// setOffline is its own Java method, separate from SetProgressBarOfflineColors below.
			const string __id = "setOffline.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (offline);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Connector cache for the listener setter. The long name spells out the JNI parameter
		/// type.
		/// </summary>
		static Delegate cb_setOnProgressChangeListener_Lcom_renveto_widget_RENVETOOnWaveSeekBar_OnProgressChangeListener_;
#pragma warning disable 0169
		/// <summary>
		/// Built when a managed subclass overrides SetOnProgressChangeListener.
		/// </summary>
		static Delegate GetSetOnProgressChangeListener_Lcom_renveto_widget_RENVETOOnWaveSeekBar_OnProgressChangeListener_Handler ()
		{
			if (cb_setOnProgressChangeListener_Lcom_renveto_widget_RENVETOOnWaveSeekBar_OnProgressChangeListener_ == null)
				cb_setOnProgressChangeListener_Lcom_renveto_widget_RENVETOOnWaveSeekBar_OnProgressChangeListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnProgressChangeListener_Lcom_renveto_widget_RENVETOOnWaveSeekBar_OnProgressChangeListener_);
			return cb_setOnProgressChangeListener_Lcom_renveto_widget_RENVETOOnWaveSeekBar_OnProgressChangeListener_;
		}

		/// <summary>
		/// Java passes the view and the listener as borrowed references.
		/// </summary>
		static void n_SetOnProgressChangeListener_Lcom_renveto_widget_RENVETOOnWaveSeekBar_OnProgressChangeListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_onProgressChangeListener)
		{
			global::Com.Renveto.Widget.RENVETOOnWaveSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetObject returns the listener's existing managed peer. For a listener written
			// purely in Java, it wraps the object in the invoker named by the interface's Register
			// attribute.
			global::Com.Renveto.Widget.RENVETOOnWaveSeekBar.IOnProgressChangeListener onProgressChangeListener = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar.IOnProgressChangeListener> (native_onProgressChangeListener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnProgressChangeListener (onProgressChangeListener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnWaveSeekBar']/method[@name='setOnProgressChangeListener' and count(parameter)=1 and parameter[1][@type='com.renveto.widget.RENVETOOnWaveSeekBar.OnProgressChangeListener']]"
		[Register ("setOnProgressChangeListener", "(Lcom/renveto/widget/RENVETOOnWaveSeekBar$OnProgressChangeListener;)V", "GetSetOnProgressChangeListener_Lcom_renveto_widget_RENVETOOnWaveSeekBar_OnProgressChangeListener_Handler")]
		public virtual unsafe void SetOnProgressChangeListener (global::Com.Renveto.Widget.RENVETOOnWaveSeekBar.IOnProgressChangeListener onProgressChangeListener)
		{
			// The events below call this same method. Calling it directly with another listener
			// therefore sends a different object to the Java setter the events rely on.
			try {
				const string __id = "setOnProgressChangeListener.(Lcom/renveto/widget/RENVETOOnWaveSeekBar$OnProgressChangeListener;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener goes to Java as a null reference. The events pass null when
				// their last handler is removed.
				__args [0] = new JniArgumentValue ((onProgressChangeListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onProgressChangeListener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener's managed peer alive until Java has received it.
				GC.KeepAlive (onProgressChangeListener);
			}
		}

		/// <summary>
		/// Connector cache for setProgressBarColor, the single-int color setter.
		/// </summary>
		static Delegate cb_setProgressBarColor_I;
#pragma warning disable 0169
		/// <summary>
		/// Built when a managed subclass overrides SetProgressBarColor.
		/// </summary>
		static Delegate GetSetProgressBarColor_IHandler ()
		{
			if (cb_setProgressBarColor_I == null)
				cb_setProgressBarColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetProgressBarColor_I);
			return cb_setProgressBarColor_I;
		}

		/// <summary>
		/// colors is one int here, despite the plural name, and is passed through unchanged.
		/// </summary>
		static void n_SetProgressBarColor_I (IntPtr jnienv, IntPtr native__this, int colors)
		{
			global::Com.Renveto.Widget.RENVETOOnWaveSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetProgressBarColor (colors);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnWaveSeekBar']/method[@name='setProgressBarColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setProgressBarColor", "(I)V", "GetSetProgressBarColor_IHandler")]
		public virtual unsafe void SetProgressBarColor (int colors)
		{
			// (I)V: a single color int, separate from the array form below.
			const string __id = "setProgressBarColor.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (colors);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Connector cache for the int[] variant, setProgressBarColors.
		/// </summary>
		static Delegate cb_setProgressBarColors_arrayI;
#pragma warning disable 0169
		/// <summary>
		/// Built when a managed subclass overrides SetProgressBarColors.
		/// </summary>
		static Delegate GetSetProgressBarColors_arrayIHandler ()
		{
			if (cb_setProgressBarColors_arrayI == null)
				cb_setProgressBarColors_arrayI = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetProgressBarColors_arrayI);
			return cb_setProgressBarColors_arrayI;
		}

		/// <summary>
		/// Java hands over a reference to an int[].
		/// </summary>
		static void n_SetProgressBarColors_arrayI (IntPtr jnienv, IntPtr native__this, IntPtr native_colors)
		{
			global::Com.Renveto.Widget.RENVETOOnWaveSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray copies the Java elements into a new managed array. The override works on
			// that copy, not on Java's memory.
			int[] colors = (int[]) JNIEnv.GetArray (native_colors, JniHandleOwnership.DoNotTransfer, typeof (int));
			__this.SetProgressBarColors (colors);
			// Copies any in-place edits the override made back into Java's array, so the Java
			// caller sees them. A null array skips this step.
			if (colors != null)
				JNIEnv.CopyArray (colors, native_colors);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnWaveSeekBar']/method[@name='setProgressBarColors' and count(parameter)=1 and parameter[1][@type='int[]']]"
		[Register ("setProgressBarColors", "([I)V", "GetSetProgressBarColors_arrayIHandler")]
		public virtual unsafe void SetProgressBarColors (int[] colors)
		{
			// NewArray makes a Java copy of colors, and the Java method works on that copy.
			IntPtr native_colors = JNIEnv.NewArray (colors);
			try {
				const string __id = "setProgressBarColors.([I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The array travels as one object reference, matching the ([I)V signature.
				__args [0] = new JniArgumentValue (native_colors);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// For a non-null array, anything Java changed in its copy is written back into
				// colors, and then the local reference is released.
				if (colors != null) {
					JNIEnv.CopyArray (native_colors, colors);
					JNIEnv.DeleteLocalRef (native_colors);
				}
				// Keeps the managed array reachable until the copy-back is done.
				GC.KeepAlive (colors);
			}
		}

		/// <summary>
		/// Connector cache for setProgressBarOfflineColors.
		/// </summary>
		static Delegate cb_setProgressBarOfflineColors_I;
#pragma warning disable 0169
		/// <summary>
		/// Built when a managed subclass overrides SetProgressBarOfflineColors.
		/// </summary>
		static Delegate GetSetProgressBarOfflineColors_IHandler ()
		{
			if (cb_setProgressBarOfflineColors_I == null)
				cb_setProgressBarOfflineColors_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetProgressBarOfflineColors_I);
			return cb_setProgressBarOfflineColors_I;
		}

		/// <summary>
		/// Despite the plural name this takes one int, which is passed on unchanged.
		/// </summary>
		static void n_SetProgressBarOfflineColors_I (IntPtr jnienv, IntPtr native__this, int colors)
		{
			global::Com.Renveto.Widget.RENVETOOnWaveSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetProgressBarOfflineColors (colors);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnWaveSeekBar']/method[@name='setProgressBarOfflineColors' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setProgressBarOfflineColors", "(I)V", "GetSetProgressBarOfflineColors_IHandler")]
		public virtual unsafe void SetProgressBarOfflineColors (int colors)
		{
			// (I)V: one int, not an array.
			const string __id = "setProgressBarOfflineColors.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (colors);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Connector cache for setProgressBarUnitSring, under the method's own spelling.
		/// </summary>
		static Delegate cb_setProgressBarUnitSring_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Built when a managed subclass overrides SetProgressBarUnitSring.
		/// </summary>
		static Delegate GetSetProgressBarUnitSring_Ljava_lang_String_Handler ()
		{
			if (cb_setProgressBarUnitSring_Ljava_lang_String_ == null)
				cb_setProgressBarUnitSring_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetProgressBarUnitSring_Ljava_lang_String_);
			return cb_setProgressBarUnitSring_Ljava_lang_String_;
		}

		/// <summary>
		/// Java passes the string as a borrowed reference.
		/// </summary>
		static void n_SetProgressBarUnitSring_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_progressBarUnitSring)
		{
			global::Com.Renveto.Widget.RENVETOOnWaveSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString makes a managed string from the borrowed reference without freeing it, so
			// the Java caller still owns it.
			string progressBarUnitSring = JNIEnv.GetString (native_progressBarUnitSring, JniHandleOwnership.DoNotTransfer);
			__this.SetProgressBarUnitSring (progressBarUnitSring);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnWaveSeekBar']/method[@name='setProgressBarUnitSring' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setProgressBarUnitSring", "(Ljava/lang/String;)V", "GetSetProgressBarUnitSring_Ljava_lang_String_Handler")]
		public virtual unsafe void SetProgressBarUnitSring (string progressBarUnitSring)
		{
			// NewString creates a local Java string reference that this method owns.
			IntPtr native_progressBarUnitSring = JNIEnv.NewString (progressBarUnitSring);
			try {
				const string __id = "setProgressBarUnitSring.(Ljava/lang/String;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_progressBarUnitSring);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Releases that local reference even if the Java call throws, so repeated calls do
				// not fill the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_progressBarUnitSring);
			}
		}

		/// <summary>
		/// Connector cache for setProgressTextColor.
		/// </summary>
		static Delegate cb_setProgressTextColor_I;
#pragma warning disable 0169
		/// <summary>
		/// Built when a managed subclass overrides SetProgressTextColor.
		/// </summary>
		static Delegate GetSetProgressTextColor_IHandler ()
		{
			if (cb_setProgressTextColor_I == null)
				cb_setProgressTextColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetProgressTextColor_I);
			return cb_setProgressTextColor_I;
		}

		/// <summary>
		/// Passes Java's color int to the managed override.
		/// </summary>
		static void n_SetProgressTextColor_I (IntPtr jnienv, IntPtr native__this, int textPaintColor)
		{
			global::Com.Renveto.Widget.RENVETOOnWaveSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetProgressTextColor (textPaintColor);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnWaveSeekBar']/method[@name='setProgressTextColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setProgressTextColor", "(I)V", "GetSetProgressTextColor_IHandler")]
		public virtual unsafe void SetProgressTextColor (int textPaintColor)
		{
			// The color goes to Java as one int, so ARGB values with the high bit set arrive as
			// negative C# ints and are passed on unchanged.
			const string __id = "setProgressTextColor.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (textPaintColor);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Connector cache for setProgressTextShow.
		/// </summary>
		static Delegate cb_setProgressTextShow_Z;
#pragma warning disable 0169
		/// <summary>
		/// Built when a managed subclass overrides SetProgressTextShow.
		/// </summary>
		static Delegate GetSetProgressTextShow_ZHandler ()
		{
			if (cb_setProgressTextShow_Z == null)
				cb_setProgressTextShow_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetProgressTextShow_Z);
			return cb_setProgressTextShow_Z;
		}

		/// <summary>
		/// Passes Java's boolean to the managed override.
		/// </summary>
		static void n_SetProgressTextShow_Z (IntPtr jnienv, IntPtr native__this, bool progressTextShow)
		{
			global::Com.Renveto.Widget.RENVETOOnWaveSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetProgressTextShow (progressTextShow);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnWaveSeekBar']/method[@name='setProgressTextShow' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setProgressTextShow", "(Z)V", "GetSetProgressTextShow_ZHandler")]
		public virtual unsafe void SetProgressTextShow (bool progressTextShow)
		{
			// (Z)V: a single boolean flag for the progress text.
			const string __id = "setProgressTextShow.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (progressTextShow);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Connector cache for setProgressTextSize.
		/// </summary>
		static Delegate cb_setProgressTextSize_I;
#pragma warning disable 0169
		/// <summary>
		/// Built when a managed subclass overrides SetProgressTextSize.
		/// </summary>
		static Delegate GetSetProgressTextSize_IHandler ()
		{
			if (cb_setProgressTextSize_I == null)
				cb_setProgressTextSize_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetProgressTextSize_I);
			return cb_setProgressTextSize_I;
		}

		/// <summary>
		/// Passes Java's int size to the managed override.
		/// </summary>
		static void n_SetProgressTextSize_I (IntPtr jnienv, IntPtr native__this, int textSize)
		{
			global::Com.Renveto.Widget.RENVETOOnWaveSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetProgressTextSize (textSize);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnWaveSeekBar']/method[@name='setProgressTextSize' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setProgressTextSize", "(I)V", "GetSetProgressTextSize_IHandler")]
		public virtual unsafe void SetProgressTextSize (int textSize)
		{
			// The size is an int here, with no conversion from float or from other units on the
			// managed side.
			const string __id = "setProgressTextSize.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (textSize);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Connector cache for setThumbBtnColor.
		/// </summary>
		static Delegate cb_setThumbBtnColor_I;
#pragma warning disable 0169
		/// <summary>
		/// Built when a managed subclass overrides SetThumbBtnColor.
		/// </summary>
		static Delegate GetSetThumbBtnColor_IHandler ()
		{
			if (cb_setThumbBtnColor_I == null)
				cb_setThumbBtnColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetThumbBtnColor_I);
			return cb_setThumbBtnColor_I;
		}

		/// <summary>
		/// Passes Java's color int to the managed override.
		/// </summary>
		static void n_SetThumbBtnColor_I (IntPtr jnienv, IntPtr native__this, int thumbBtnColor)
		{
			global::Com.Renveto.Widget.RENVETOOnWaveSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetThumbBtnColor (thumbBtnColor);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnWaveSeekBar']/method[@name='setThumbBtnColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setThumbBtnColor", "(I)V", "GetSetThumbBtnColor_IHandler")]
		public virtual unsafe void SetThumbBtnColor (int thumbBtnColor)
		{
			// (I)V: the thumb color as one int.
			const string __id = "setThumbBtnColor.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (thumbBtnColor);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Connector cache for setThumbBtnHeight, the only setter here that takes a float.
		/// </summary>
		static Delegate cb_setThumbBtnHeight_F;
#pragma warning disable 0169
		/// <summary>
		/// Built when a managed subclass overrides SetThumbBtnHeight.
		/// </summary>
		static Delegate GetSetThumbBtnHeight_FHandler ()
		{
			if (cb_setThumbBtnHeight_F == null)
				cb_setThumbBtnHeight_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetThumbBtnHeight_F);
			return cb_setThumbBtnHeight_F;
		}

		/// <summary>
		/// Java's float arrives as a C# float and is passed on unchanged.
		/// </summary>
		static void n_SetThumbBtnHeight_F (IntPtr jnienv, IntPtr native__this, float thumbBtnHeight)
		{
			global::Com.Renveto.Widget.RENVETOOnWaveSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetThumbBtnHeight (thumbBtnHeight);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnWaveSeekBar']/method[@name='setThumbBtnHeight' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("setThumbBtnHeight", "(F)V", "GetSetThumbBtnHeight_FHandler")]
		public virtual unsafe void SetThumbBtnHeight (float thumbBtnHeight)
		{
			// (F)V: one 32-bit float argument.
			const string __id = "setThumbBtnHeight.(F)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (thumbBtnHeight);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Connector cache for setThumbBtnShow.
		/// </summary>
		static Delegate cb_setThumbBtnShow_Z;
#pragma warning disable 0169
		/// <summary>
		/// Built when a managed subclass overrides SetThumbBtnShow.
		/// </summary>
		static Delegate GetSetThumbBtnShow_ZHandler ()
		{
			if (cb_setThumbBtnShow_Z == null)
				cb_setThumbBtnShow_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetThumbBtnShow_Z);
			return cb_setThumbBtnShow_Z;
		}

		/// <summary>
		/// Passes Java's boolean to the managed override.
		/// </summary>
		static void n_SetThumbBtnShow_Z (IntPtr jnienv, IntPtr native__this, bool thumbBtnShow)
		{
			global::Com.Renveto.Widget.RENVETOOnWaveSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetThumbBtnShow (thumbBtnShow);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnWaveSeekBar']/method[@name='setThumbBtnShow' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setThumbBtnShow", "(Z)V", "GetSetThumbBtnShow_ZHandler")]
		public virtual unsafe void SetThumbBtnShow (bool thumbBtnShow)
		{
			// (Z)V: a single flag for the thumb.
			const string __id = "setThumbBtnShow.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (thumbBtnShow);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Connector cache for setWaveBackgroundColor.
		/// </summary>
		static Delegate cb_setWaveBackgroundColor_I;
#pragma warning disable 0169
		/// <summary>
		/// Built when a managed subclass overrides SetWaveBackgroundColor.
		/// </summary>
		static Delegate GetSetWaveBackgroundColor_IHandler ()
		{
			if (cb_setWaveBackgroundColor_I == null)
				cb_setWaveBackgroundColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetWaveBackgroundColor_I);
			return cb_setWaveBackgroundColor_I;
		}

		/// <summary>
		/// Passes Java's color int to the managed override.
		/// </summary>
		static void n_SetWaveBackgroundColor_I (IntPtr jnienv, IntPtr native__this, int mwaveBackgroundColor)
		{
			global::Com.Renveto.Widget.RENVETOOnWaveSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetWaveBackgroundColor (mwaveBackgroundColor);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOOnWaveSeekBar']/method[@name='setWaveBackgroundColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setWaveBackgroundColor", "(I)V", "GetSetWaveBackgroundColor_IHandler")]
		public virtual unsafe void SetWaveBackgroundColor (int mwaveBackgroundColor)
		{
			// (I)V: the background color as one int.
			const string __id = "setWaveBackgroundColor.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (mwaveBackgroundColor);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Weak reference to the one implementor shared by ProgressChanged, StartTrackingTouch and
		/// StopTrackingTouch. Being weak, it does not by itself keep the implementor alive on the
		/// managed side. A collected implementor is replaced the next time a handler is added.
		/// </summary>
		WeakReference weak_implementor_SetOnProgressChangeListener;

		/// <summary>
		/// Factory passed to EventHelper. The implementor stores this view as the sender of every
		/// event it raises.
		/// </summary>
		IOnProgressChangeListenerImplementor __CreateIOnProgressChangeListenerImplementor ()
		{
			return new IOnProgressChangeListenerImplementor (this);
		}

		/// <summary>
		/// Subscribing to any of the three events goes through the same shared implementor and the
		/// same Java setter.
		/// </summary>
		public event EventHandler<ProgressChangedEventArgs> ProgressChanged {
			add {
				// When the weak reference holds no live implementor, one is created and registered
				// with SetOnProgressChangeListener. Then value is appended to its
				// OnProgressChangedHandler. Later additions reuse the registered implementor.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar.IOnProgressChangeListener, global::Com.Renveto.Widget.RENVETOOnWaveSeekBar.IOnProgressChangeListenerImplementor> (
						ref weak_implementor_SetOnProgressChangeListener,
						__CreateIOnProgressChangeListenerImplementor,
						SetOnProgressChangeListener,
						__h => __h.OnProgressChangedHandler += value);
			}
			remove {
				// Subtracts value. Once __IsEmpty finds no handler on any of the three events,
				// null is passed to SetOnProgressChangeListener. So removing the last
				// ProgressChanged handler keeps the listener registered while a touch handler
				// remains.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar.IOnProgressChangeListener, IOnProgressChangeListenerImplementor>(
						ref weak_implementor_SetOnProgressChangeListener,
						IOnProgressChangeListenerImplementor.__IsEmpty,
						__v => SetOnProgressChangeListener (null),
						__h => __h.OnProgressChangedHandler -= value);
			}
		}

		/// <summary>
		/// Same shared-implementor path, but it changes OnStartTrackingTouchHandler.
		/// </summary>
		public event EventHandler<StartTrackingTouchEventArgs> StartTrackingTouch {
			add {
				// Creates and registers the implementor only if none is live, then adds value.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar.IOnProgressChangeListener, global::Com.Renveto.Widget.RENVETOOnWaveSeekBar.IOnProgressChangeListenerImplementor> (
						ref weak_implementor_SetOnProgressChangeListener,
						__CreateIOnProgressChangeListenerImplementor,
						SetOnProgressChangeListener,
						__h => __h.OnStartTrackingTouchHandler += value);
			}
			remove {
				// The Java listener is cleared only when all three handler fields are empty after
				// this removal.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar.IOnProgressChangeListener, IOnProgressChangeListenerImplementor>(
						ref weak_implementor_SetOnProgressChangeListener,
						IOnProgressChangeListenerImplementor.__IsEmpty,
						__v => SetOnProgressChangeListener (null),
						__h => __h.OnStartTrackingTouchHandler -= value);
			}
		}

		/// <summary>
		/// Same shared-implementor path, but it changes OnStopTrackingTouchHandler.
		/// </summary>
		public event EventHandler<StopTrackingTouchEventArgs> StopTrackingTouch {
			add {
				// Creates and registers the implementor only if none is live, then adds value.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar.IOnProgressChangeListener, global::Com.Renveto.Widget.RENVETOOnWaveSeekBar.IOnProgressChangeListenerImplementor> (
						ref weak_implementor_SetOnProgressChangeListener,
						__CreateIOnProgressChangeListenerImplementor,
						SetOnProgressChangeListener,
						__h => __h.OnStopTrackingTouchHandler += value);
			}
			remove {
				// The Java listener is cleared only when all three handler fields are empty after
				// this removal.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar.IOnProgressChangeListener, IOnProgressChangeListenerImplementor>(
						ref weak_implementor_SetOnProgressChangeListener,
						IOnProgressChangeListenerImplementor.__IsEmpty,
						__v => SetOnProgressChangeListener (null),
						__h => __h.OnStopTrackingTouchHandler -= value);
			}
		}
		
		/// <summary>
		/// Managed view of a Java object that implements the listener interface but has no managed
		/// peer. The interface's Register attribute names this type, so GetObject can wrap such
		/// objects.
		/// </summary>
		[global::Android.Runtime.Register ("com/renveto/widget/RENVETOOnWaveSeekBar$OnProgressChangeListener", DoNotGenerateAcw=true)]
		internal class IOnProgressChangeListenerInvoker : global::Java.Lang.Object, IOnProgressChangeListener {
			/// <summary>
			/// Binds to the Java interface type. Its handle is used only to validate incoming
			/// objects.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/RENVETOOnWaveSeekBar$OnProgressChangeListener", typeof (IOnProgressChangeListenerInvoker));

			/// <summary>
			/// Handle of the interface type, which Validate checks against.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Returns the wrapped object's concrete class, not the interface, because the
			/// interface is not the object's class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped object's concrete Java class. This invoker owns it,
			/// releases it in Dispose, and looks up its method IDs against it.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the existing managed peer for the handle, or a new wrapper for it.
			/// </summary>
			public static IOnProgressChangeListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar.IOnProgressChangeListener> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the base-constructor argument, so a wrong object is rejected before the
			/// base class takes ownership of the handle.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				// Throws InvalidCastException, naming both the actual and the expected class, when
				// the object does not implement the listener interface.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.renveto.widget.RENVETOOnWaveSeekBar.OnProgressChangeListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// The class reference is deleted at most once. The field is zeroed afterwards, so
				// a second Dispose finds IntPtr.Zero and skips the delete.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				// Base disposal then releases the handle of the wrapped object itself.
				base.Dispose (disposing);
			}

			public IOnProgressChangeListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference that is valid only in the current JNI
				// frame.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				// The class reference is promoted to a global reference so it lasts as long as the
				// invoker, and the local one is freed right away.
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Connector cache for onProgressChanged, used when a managed class implements the
			/// listener.
			/// </summary>
			static Delegate cb_onProgressChanged_Lcom_renveto_widget_RENVETOOnWaveSeekBar_IZ;
#pragma warning disable 0169
			/// <summary>
			/// Named in the interface's Register attribute. Java calls on the wrapper of a managed
			/// implementation are routed through it.
			/// </summary>
			static Delegate GetOnProgressChanged_Lcom_renveto_widget_RENVETOOnWaveSeekBar_IZHandler ()
			{
				if (cb_onProgressChanged_Lcom_renveto_widget_RENVETOOnWaveSeekBar_IZ == null)
					cb_onProgressChanged_Lcom_renveto_widget_RENVETOOnWaveSeekBar_IZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, bool>) n_OnProgressChanged_Lcom_renveto_widget_RENVETOOnWaveSeekBar_IZ);
				return cb_onProgressChanged_Lcom_renveto_widget_RENVETOOnWaveSeekBar_IZ;
			}

			/// <summary>
			/// Maps the listener and the view to their managed objects without taking ownership,
			/// then passes the int and the bool through unchanged.
			/// </summary>
			static void n_OnProgressChanged_Lcom_renveto_widget_RENVETOOnWaveSeekBar_IZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, bool p2)
			{
				global::Com.Renveto.Widget.RENVETOOnWaveSeekBar.IOnProgressChangeListener __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar.IOnProgressChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Renveto.Widget.RENVETOOnWaveSeekBar p0 = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnProgressChanged (p0, p1, p2);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cached per invoker. Zero means it has not been looked up yet, so the first
			/// call pays for the lookup.
			/// </summary>
			IntPtr id_onProgressChanged_Lcom_renveto_widget_RENVETOOnWaveSeekBar_IZ;
			/// <summary>
			/// Calls the Java listener's onProgressChanged with a view reference that may be null,
			/// an int and a boolean.
			/// </summary>
			public unsafe void OnProgressChanged (global::Com.Renveto.Widget.RENVETOOnWaveSeekBar p0, int p1, bool p2)
			{
				if (id_onProgressChanged_Lcom_renveto_widget_RENVETOOnWaveSeekBar_IZ == IntPtr.Zero)
					id_onProgressChanged_Lcom_renveto_widget_RENVETOOnWaveSeekBar_IZ = JNIEnv.GetMethodID (class_ref, "onProgressChanged", "(Lcom/renveto/widget/RENVETOOnWaveSeekBar;IZ)V");
				// Uses the JValue argument form and a plain virtual CallVoidMethod on the wrapped
				// object.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				JNIEnv.CallVoidMethod  (Handle, id_onProgressChanged_Lcom_renveto_widget_RENVETOOnWaveSeekBar_IZ, __args);
			}

			/// <summary>
			/// Connector cache for onStartTrackingTouch.
			/// </summary>
			static Delegate cb_onStartTrackingTouch_Lcom_renveto_widget_RENVETOOnWaveSeekBar_;
#pragma warning disable 0169
			/// <summary>
			/// Named in the interface's Register attribute for onStartTrackingTouch.
			/// </summary>
			static Delegate GetOnStartTrackingTouch_Lcom_renveto_widget_RENVETOOnWaveSeekBar_Handler ()
			{
				if (cb_onStartTrackingTouch_Lcom_renveto_widget_RENVETOOnWaveSeekBar_ == null)
					cb_onStartTrackingTouch_Lcom_renveto_widget_RENVETOOnWaveSeekBar_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnStartTrackingTouch_Lcom_renveto_widget_RENVETOOnWaveSeekBar_);
				return cb_onStartTrackingTouch_Lcom_renveto_widget_RENVETOOnWaveSeekBar_;
			}

			/// <summary>
			/// Maps both references to managed objects and calls the managed implementation.
			/// </summary>
			static void n_OnStartTrackingTouch_Lcom_renveto_widget_RENVETOOnWaveSeekBar_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Renveto.Widget.RENVETOOnWaveSeekBar.IOnProgressChangeListener __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar.IOnProgressChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Renveto.Widget.RENVETOOnWaveSeekBar p0 = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnStartTrackingTouch (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-invoker method ID, looked up lazily against class_ref.
			/// </summary>
			IntPtr id_onStartTrackingTouch_Lcom_renveto_widget_RENVETOOnWaveSeekBar_;
			/// <summary>
			/// Forwards to the Java listener with the view as its only argument, which may be null.
			/// </summary>
			public unsafe void OnStartTrackingTouch (global::Com.Renveto.Widget.RENVETOOnWaveSeekBar p0)
			{
				if (id_onStartTrackingTouch_Lcom_renveto_widget_RENVETOOnWaveSeekBar_ == IntPtr.Zero)
					id_onStartTrackingTouch_Lcom_renveto_widget_RENVETOOnWaveSeekBar_ = JNIEnv.GetMethodID (class_ref, "onStartTrackingTouch", "(Lcom/renveto/widget/RENVETOOnWaveSeekBar;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JNIEnv.CallVoidMethod  (Handle, id_onStartTrackingTouch_Lcom_renveto_widget_RENVETOOnWaveSeekBar_, __args);
			}

			/// <summary>
			/// Connector cache for onStopTrackingTouch.
			/// </summary>
			static Delegate cb_onStopTrackingTouch_Lcom_renveto_widget_RENVETOOnWaveSeekBar_;
#pragma warning disable 0169
			/// <summary>
			/// Named in the interface's Register attribute for onStopTrackingTouch.
			/// </summary>
			static Delegate GetOnStopTrackingTouch_Lcom_renveto_widget_RENVETOOnWaveSeekBar_Handler ()
			{
				if (cb_onStopTrackingTouch_Lcom_renveto_widget_RENVETOOnWaveSeekBar_ == null)
					cb_onStopTrackingTouch_Lcom_renveto_widget_RENVETOOnWaveSeekBar_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnStopTrackingTouch_Lcom_renveto_widget_RENVETOOnWaveSeekBar_);
				return cb_onStopTrackingTouch_Lcom_renveto_widget_RENVETOOnWaveSeekBar_;
			}

			/// <summary>
			/// Maps both references to managed objects and calls the managed implementation.
			/// </summary>
			static void n_OnStopTrackingTouch_Lcom_renveto_widget_RENVETOOnWaveSeekBar_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Renveto.Widget.RENVETOOnWaveSeekBar.IOnProgressChangeListener __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar.IOnProgressChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Renveto.Widget.RENVETOOnWaveSeekBar p0 = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOOnWaveSeekBar> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnStopTrackingTouch (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-invoker method ID, looked up lazily against class_ref.
			/// </summary>
			IntPtr id_onStopTrackingTouch_Lcom_renveto_widget_RENVETOOnWaveSeekBar_;
			/// <summary>
			/// Forwards to the Java listener with the view as its only argument, which may be null.
			/// </summary>
			public unsafe void OnStopTrackingTouch (global::Com.Renveto.Widget.RENVETOOnWaveSeekBar p0)
			{
				if (id_onStopTrackingTouch_Lcom_renveto_widget_RENVETOOnWaveSeekBar_ == IntPtr.Zero)
					id_onStopTrackingTouch_Lcom_renveto_widget_RENVETOOnWaveSeekBar_ = JNIEnv.GetMethodID (class_ref, "onStopTrackingTouch", "(Lcom/renveto/widget/RENVETOOnWaveSeekBar;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JNIEnv.CallVoidMethod  (Handle, id_onStopTrackingTouch_Lcom_renveto_widget_RENVETOOnWaveSeekBar_, __args);
			}

		}

		/// <summary>
		/// Carries the three OnProgressChanged arguments unchanged. P0 is the view, P1 the int and
		/// P2 the bool, in the order Java passed them.
		/// </summary>
		public class ProgressChangedEventArgs : global::System.EventArgs {
			private RENVETOOnWaveSeekBar p0;
			private int p1;
			private bool p2;

			/// <summary>
			/// Stores the values as given, and they are read-only afterwards.
			/// </summary>
			public ProgressChangedEventArgs (RENVETOOnWaveSeekBar p0, int p1, bool p2)
			{
				this.p0 = p0;
				this.p1 = p1;
				this.p2 = p2;
			}

			public RENVETOOnWaveSeekBar P0 {
				get { return p0; }
			}

			public int P1 {
				get { return p1; }
			}

			public bool P2 {
				get { return p2; }
			}
		}

		/// <summary>
		/// Carries the view passed to OnStartTrackingTouch.
		/// </summary>
		public class StartTrackingTouchEventArgs : global::System.EventArgs {
			private RENVETOOnWaveSeekBar p0;

			public StartTrackingTouchEventArgs (RENVETOOnWaveSeekBar p0)
			{
				this.p0 = p0;
			}

			public RENVETOOnWaveSeekBar P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Carries the view passed to OnStopTrackingTouch.
		/// </summary>
		public class StopTrackingTouchEventArgs : global::System.EventArgs {
			private RENVETOOnWaveSeekBar p0;

			public StopTrackingTouchEventArgs (RENVETOOnWaveSeekBar p0)
			{
				this.p0 = p0;
			}

			public RENVETOOnWaveSeekBar P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Managed listener backed by a Java class under the mono/ prefix, whose methods call into
		/// the C# methods below. It lets C# handlers receive Java callbacks with no listener class
		/// of their own.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/renveto/widget/RENVETOOnWaveSeekBar_OnProgressChangeListenerImplementor")]
		internal sealed class IOnProgressChangeListenerImplementor : global::Java.Lang.Object, IOnProgressChangeListener {

			/// <summary>
			/// Passed as the sender of every event raised. The event accessors supply the view
			/// here.
			/// </summary>
			object sender;

			/// <summary>
			/// The base constructor takes over a new local reference to an instance of the Java
			/// class through TransferLocalRef.
			/// </summary>
			public IOnProgressChangeListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/renveto/widget/RENVETOOnWaveSeekBar_OnProgressChangeListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
			{
				// Runs the Java no-argument constructor once the managed peer holds the handle.
				// Only then is the sender recorded.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

#pragma warning disable 0649
			/// <summary>
			/// Changed only by the ProgressChanged accessors. Warning 0649 is switched off because
			/// this class never assigns the field itself.
			/// </summary>
			public EventHandler<ProgressChangedEventArgs> OnProgressChangedHandler;
#pragma warning restore 0649

			public void OnProgressChanged (global::Com.Renveto.Widget.RENVETOOnWaveSeekBar p0, int p1, bool p2)
			{
				// Copying to a local first means that if the last handler is removed between the
				// check and the call, no NullReferenceException occurs. Each callback gets a fresh
				// args object, and with no handlers the callback does nothing.
				var __h = OnProgressChangedHandler;
				if (__h != null)
					__h (sender, new ProgressChangedEventArgs (p0, p1, p2));
			}

#pragma warning disable 0649
			/// <summary>
			/// Changed only by the StartTrackingTouch accessors.
			/// </summary>
			public EventHandler<StartTrackingTouchEventArgs> OnStartTrackingTouchHandler;
#pragma warning restore 0649

			public void OnStartTrackingTouch (global::Com.Renveto.Widget.RENVETOOnWaveSeekBar p0)
			{
				// Same local-copy pattern. A touch start with no handlers does nothing.
				var __h = OnStartTrackingTouchHandler;
				if (__h != null)
					__h (sender, new StartTrackingTouchEventArgs (p0));
			}

#pragma warning disable 0649
			/// <summary>
			/// Changed only by the StopTrackingTouch accessors.
			/// </summary>
			public EventHandler<StopTrackingTouchEventArgs> OnStopTrackingTouchHandler;
#pragma warning restore 0649

			public void OnStopTrackingTouch (global::Com.Renveto.Widget.RENVETOOnWaveSeekBar p0)
			{
				// Same local-copy pattern. A touch stop with no handlers does nothing.
				var __h = OnStopTrackingTouchHandler;
				if (__h != null)
					__h (sender, new StopTrackingTouchEventArgs (p0));
			}

			/// <summary>
			/// True only when all three handler fields are null. RemoveEventHandler uses it to
			/// decide when the Java listener can be cleared.
			/// </summary>
			internal static bool __IsEmpty (IOnProgressChangeListenerImplementor value)
			{
				return value.OnProgressChangedHandler == null && value.OnStartTrackingTouchHandler == null && value.OnStopTrackingTouchHandler == null;
			}
		}

		/// <summary>
		/// The Register attribute names the invoker used to wrap Java implementations of this
		/// interface.
		/// </summary>
		[global::Android.Runtime.Register ("com/renveto/widget/RENVETOOnWaveSeekBar$OnProgressChangeListener", "", "Com.Renveto.Widget.RENVETOOnWaveSeekBar/IOnProgressChangeListenerInvoker")]
		public interface IOnProgressChangeListener : IJavaObject, IJavaPeerable {
			/// <summary>
			/// The JNI signature must match the Java interface exactly. The connector string points
			/// into the invoker class in the named assembly, and the runtime uses it to route Java
			/// calls to managed implementations.
			/// </summary>
			[global::Android.Runtime.Register ("onProgressChanged", "(Lcom/renveto/widget/RENVETOOnWaveSeekBar;IZ)V", "GetOnProgressChanged_Lcom_renveto_widget_RENVETOOnWaveSeekBar_IZHandler:Com.Renveto.Widget.RENVETOOnWaveSeekBar/IOnProgressChangeListenerInvoker, Shared.Droid.QualaZo")]
			void OnProgressChanged (global::Com.Renveto.Widget.RENVETOOnWaveSeekBar p0, int p1, bool p2);

			/// <summary>
			/// The view is the only argument, in the (…RENVETOOnWaveSeekBar;)V form.
			/// </summary>
			[global::Android.Runtime.Register ("onStartTrackingTouch", "(Lcom/renveto/widget/RENVETOOnWaveSeekBar;)V", "GetOnStartTrackingTouch_Lcom_renveto_widget_RENVETOOnWaveSeekBar_Handler:Com.Renveto.Widget.RENVETOOnWaveSeekBar/IOnProgressChangeListenerInvoker, Shared.Droid.QualaZo")]
			void OnStartTrackingTouch (global::Com.Renveto.Widget.RENVETOOnWaveSeekBar p0);

			/// <summary>
			/// Same shape as onStartTrackingTouch, routed through the invoker's stop-touch
			/// connector.
			/// </summary>
			[global::Android.Runtime.Register ("onStopTrackingTouch", "(Lcom/renveto/widget/RENVETOOnWaveSeekBar;)V", "GetOnStopTrackingTouch_Lcom_renveto_widget_RENVETOOnWaveSeekBar_Handler:Com.Renveto.Widget.RENVETOOnWaveSeekBar/IOnProgressChangeListenerInvoker, Shared.Droid.QualaZo")]
			void OnStopTrackingTouch (global::Com.Renveto.Widget.RENVETOOnWaveSeekBar p0);

		}
	}
}
