/*
 * Exposes a Java arc-shaped seek bar view to managed Android code by forwarding each constructor,
 * property and setter through JNI to the Java class named in _members. Calls run both ways.
 * Managed callers reach Java through _members.InstanceMethods. When Java calls a method on a
 * managed subclass, the call comes back through a static n_ method, which finds the managed peer
 * and calls the matching virtual member. The nested listener interface has an invoker, which wraps
 * Java-side listener objects, and an implementor, which turns Java callbacks into three C# events.
 * All three events share one implementor: it is installed through SetOnProgressChangeListener on
 * the first subscription and detached when the last handler is removed.
 */
using System;
using System.Text;

using Android.Runtime;
using Java.Interop;

namespace Com.Renveto.Widget
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOArcSeekBar']"
	[global::Android.Runtime.Register ("com/renveto/widget/RENVETOArcSeekBar", DoNotGenerateAcw=true)]
	public class RENVETOArcSeekBar : global::Android.Views.View {
		/// <summary>
		/// The three thumb mode constants are plain ints: stroke is 0, fill is 1 and fill plus
		/// stroke is 2. SetThumbMode forwards any int without checking it against these values.
		/// </summary>
		[Register ("THUMB_MODE_FILL")]
		public const int ThumbModeFill = 1;
		[Register ("THUMB_MODE_FILL_STROKE")]
		public const int ThumbModeFillStroke = 2;
		[Register ("THUMB_MODE_STROKE")]
		public const int ThumbModeStroke = 0;

		/// <summary>
		/// Every constructor and call resolves through _members, so class_ref, ThresholdClass and
		/// ThresholdType always point at the same Java class,
		/// com/renveto/widget/RENVETOArcSeekBar.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returning the one static _members ties every instance's JNI method lookups to the same
		/// cached class and method table.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// This is the same handle that class_ref returns: the Java class looked up once through
		/// _members, not the class of any one instance.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// ManagedPeerType is the typeof(RENVETOArcSeekBar) given to the _members constructor, not
		/// the runtime type of a subclass instance.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap a Java object that already exists. transfer
		/// says whether this wrapper takes ownership of the JNI reference, so it must be passed
		/// through unchanged.
		/// </summary>
		protected RENVETOArcSeekBar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe RENVETOArcSeekBar (global::Android.Content.Context context)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base is called with a zero handle. If Handle is already non-zero here, a Java
			// object already exists for this instance, so a second one must not be created and the
			// constructor stops.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The stackalloc buffer lives only for this call. A null context becomes a zero
				// handle, which Java receives as null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Passing GetType() instead of a fixed type lets a managed subclass create an
				// instance of its own Java class rather than one of the base widget class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
				// The handle is bound before the Java constructor runs, so a Java virtual call
				// made during construction can find this managed peer. TransferLocalRef hands the
				// local reference to this wrapper, which then owns it.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor on the object already allocated. The signature string
				// must match the one given to StartCreateInstance, or the two steps would refer to
				// different constructors.
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			} finally {
				// Keeps context reachable until the JNI calls finish, so its Java handle cannot be
				// released while Java still uses it.
				GC.KeepAlive (context);
			}
		}

		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe RENVETOArcSeekBar (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Uses the same two-step creation as the single-argument constructor. attrs is
				// marshaled to its handle, or to null when it is null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", this, __args);
			} finally {
				GC.KeepAlive (context);
				GC.KeepAlive (attrs);
			}
		}

		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
		public unsafe RENVETOArcSeekBar (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs, int defStyleAttr)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
				// defStyleAttr is a plain int, so it needs no handle and no KeepAlive. Only
				// context and attrs are kept alive in finally.
				__args [2] = new JniArgumentValue (defStyleAttr);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", this, __args);
			} finally {
				GC.KeepAlive (context);
				GC.KeepAlive (attrs);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// This connector is named in the Register attribute on Color's getter. The runtime finds
		/// it by that name when it registers native methods for a managed subclass, so it has no
		/// direct C# callers. The delegate is built on first use and then reused from cb_getColor.
		/// </summary>
		static Delegate GetGetColorHandler ()
		{
			if (cb_getColor == null)
				cb_getColor = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetColor);
			return cb_getColor;
		}

		/// <summary>
		/// Java enters here when getColor runs on an object whose managed type overrides Color.
		/// DoNotTransfer leaves the caller's reference with Java, and the managed getter's result
		/// goes back as a jint.
		/// </summary>
		static int n_GetColor (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renveto.Widget.RENVETOArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Color;
		}
#pragma warning restore 0169

		/// <summary>
		/// The marshaling delegate is static, so it is built once and stays reachable while Java
		/// holds a native pointer to it.
		/// </summary>
		static Delegate cb_getColor;
		/// <summary>
		/// There is no setter, so Color can only be read from managed code; a subclass can override
		/// the getter alone.
		/// </summary>
		public virtual unsafe int Color {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOArcSeekBar']/method[@name='getColor' and count(parameter)=0]"
			[Register ("getColor", "()I", "GetGetColorHandler")]
			get {
				// The id string is the method name, a dot, then the JNI signature; "()I" means no
				// arguments and an int result. For a plain instance the call is virtual. For a
				// managed subclass it is made nonvirtually on the declared Java class, so an
				// override that calls base.Color reaches Java instead of looping back through
				// n_GetColor.
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getColor.()I", this, null);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Progress uses the same lazy, cached connector pattern, with one connector for each
		/// accessor.
		/// </summary>
		static Delegate GetGetProgressHandler ()
		{
			if (cb_getProgress == null)
				cb_getProgress = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetProgress);
			return cb_getProgress;
		}

		/// <summary>
		/// Returns the managed Progress value, so Java sees a subclass override of the getter.
		/// </summary>
		static int n_GetProgress (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renveto.Widget.RENVETOArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Progress;
		}
#pragma warning restore 0169

		/// <summary>
		/// The setter has its own connector, separate from the getter's, because the Register
		/// attribute on the set accessor names this method.
		/// </summary>
		static Delegate GetSetProgress_IHandler ()
		{
			if (cb_setProgress_I == null)
				cb_setProgress_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetProgress_I);
			return cb_setProgress_I;
		}

		/// <summary>
		/// Java's setProgress(int) lands here and is routed to the managed setter, so an override
		/// of Progress sees writes made from Java as well as reads.
		/// </summary>
		static void n_SetProgress_I (IntPtr jnienv, IntPtr native__this, int progress)
		{
			global::Com.Renveto.Widget.RENVETOArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Progress = progress;
		}

		static Delegate cb_getProgress;
		static Delegate cb_setProgress_I;
		/// <summary>
		/// Neither accessor caches a value in managed code, so each read or write costs one JNI
		/// call and goes to the Java getter or setter.
		/// </summary>
		public virtual unsafe int Progress {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOArcSeekBar']/method[@name='getProgress' and count(parameter)=0]"
			[Register ("getProgress", "()I", "GetGetProgressHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getProgress.()I", this, null);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOArcSeekBar']/method[@name='setProgress' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setProgress", "(I)V", "GetSetProgress_IHandler")]
			set {
				// Takes one jint argument; "(I)V" means an int in and nothing out. Managed code
				// does not compare the value with anything passed to SetMinValue or SetMaxValue
				// before forwarding it.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setProgress.(I)V", this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setArcColor(int), created on first use and reused from cb_setArcColor_I.
		/// </summary>
		static Delegate GetSetArcColor_IHandler ()
		{
			if (cb_setArcColor_I == null)
				cb_setArcColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetArcColor_I);
			return cb_setArcColor_I;
		}

		/// <summary>
		/// The int arrives as a Java int and is handed to the managed virtual method without
		/// conversion.
		/// </summary>
		static void n_SetArcColor_I (IntPtr jnienv, IntPtr native__this, int colors)
		{
			global::Com.Renveto.Widget.RENVETOArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetArcColor (colors);
		}
#pragma warning restore 0169

		static Delegate cb_setArcColor_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOArcSeekBar']/method[@name='setArcColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setArcColor", "(I)V", "GetSetArcColor_IHandler")]
		public virtual unsafe void SetArcColor (int colors)
		{
			// __id pairs the Java method name with its signature. _members uses it as the key to
			// look up and cache the method ID on the first call.
			const string __id = "setArcColor.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (colors);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// The int[] overload uses the object-pointer delegate shape, because a Java array arrives
		/// as a reference rather than a value.
		/// </summary>
		static Delegate GetSetArcColors_arrayIHandler ()
		{
			if (cb_setArcColors_arrayI == null)
				cb_setArcColors_arrayI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetArcColors_arrayI);
			return cb_setArcColors_arrayI;
		}

		/// <summary>
		/// Java's setArcColors(int[]) is routed here, to the managed override, with the array
		/// marshaled in both directions.
		/// </summary>
		static void n_SetArcColors_arrayI (IntPtr jnienv, IntPtr native__this, IntPtr native_colors)
		{
			global::Com.Renveto.Widget.RENVETOArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java int[] into a new managed array. A null Java array gives null.
			int[] colors = (int[]) JNIEnv.GetArray (native_colors, JniHandleOwnership.DoNotTransfer, typeof (int));
			__this.SetArcColors (colors);
			// After the managed method returns, writes the managed array back into the Java array,
			// so elements the override changed are visible to the Java caller. This is skipped
			// when the array is null.
			if (colors != null)
				JNIEnv.CopyArray (colors, native_colors);
		}
#pragma warning restore 0169

		static Delegate cb_setArcColors_arrayI;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOArcSeekBar']/method[@name='setArcColors' and count(parameter)=1 and parameter[1][@type='int[]']]"
		[Register ("setArcColors", "([I)V", "GetSetArcColors_arrayIHandler")]
		public virtual unsafe void SetArcColors (int[] colors)
		{
			// The array version sends its colors to Java as a copy and brings any changes back
			// afterwards.
			const string __id = "setArcColors.([I)V";
			// Makes a new Java int[] holding a copy of colors. The JNI call sees this copy, not
			// the managed array; for example, {red, blue} becomes a two-element Java array with
			// the same values.
			IntPtr native_colors = JNIEnv.NewArray (colors);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_colors);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Copying back and releasing the array happen only when colors is not null. With
				// null there is no array to copy back.
				if (colors != null) {
					// Brings any element changes Java made to its copy back into the caller's
					// array. This must happen before the local reference is deleted, or the
					// changes would be lost.
					JNIEnv.CopyArray (native_colors, colors);
					JNIEnv.DeleteLocalRef (native_colors);
				}
				// Keeps colors reachable until the copy back into it has finished.
				GC.KeepAlive (colors);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setArcWidth(int), cached in cb_setArcWidth_I.
		/// </summary>
		static Delegate GetSetArcWidth_IHandler ()
		{
			if (cb_setArcWidth_I == null)
				cb_setArcWidth_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetArcWidth_I);
			return cb_setArcWidth_I;
		}

		/// <summary>
		/// Routes a Java call to setArcWidth(int) to the managed virtual method, so a subclass
		/// override runs.
		/// </summary>
		static void n_SetArcWidth_I (IntPtr jnienv, IntPtr native__this, int arcWidth)
		{
			global::Com.Renveto.Widget.RENVETOArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetArcWidth (arcWidth);
		}
#pragma warning restore 0169

		static Delegate cb_setArcWidth_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOArcSeekBar']/method[@name='setArcWidth' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setArcWidth", "(I)V", "GetSetArcWidth_IHandler")]
		public virtual unsafe void SetArcWidth (int arcWidth)
		{
			// The width goes to Java as a raw int; managed code neither checks nor converts it.
			const string __id = "setArcWidth.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (arcWidth);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setArcWidthDefaultStyle. It has the same int shape as setArcWidth but
		/// binds to a different Java method.
		/// </summary>
		static Delegate GetSetArcWidthDefaultStyle_IHandler ()
		{
			if (cb_setArcWidthDefaultStyle_I == null)
				cb_setArcWidthDefaultStyle_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetArcWidthDefaultStyle_I);
			return cb_setArcWidthDefaultStyle_I;
		}

		static void n_SetArcWidthDefaultStyle_I (IntPtr jnienv, IntPtr native__this, int arcWidth)
		{
			global::Com.Renveto.Widget.RENVETOArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetArcWidthDefaultStyle (arcWidth);
		}
#pragma warning restore 0169

		static Delegate cb_setArcWidthDefaultStyle_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOArcSeekBar']/method[@name='setArcWidthDefaultStyle' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setArcWidthDefaultStyle", "(I)V", "GetSetArcWidthDefaultStyle_IHandler")]
		public virtual unsafe void SetArcWidthDefaultStyle (int arcWidth)
		{
			// Differs from SetArcWidth only in the Java method it names; both pass arcWidth
			// unchanged.
			const string __id = "setArcWidthDefaultStyle.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (arcWidth);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setIsClickable, using the boolean delegate shape.
		/// </summary>
		static Delegate GetSetIsClickable_ZHandler ()
		{
			if (cb_setIsClickable_Z == null)
				cb_setIsClickable_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetIsClickable_Z);
			return cb_setIsClickable_Z;
		}

		/// <summary>
		/// The JNI jboolean is received here as a C# bool.
		/// </summary>
		static void n_SetIsClickable_Z (IntPtr jnienv, IntPtr native__this, bool isClickable)
		{
			global::Com.Renveto.Widget.RENVETOArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetIsClickable (isClickable);
		}
#pragma warning restore 0169

		static Delegate cb_setIsClickable_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOArcSeekBar']/method[@name='setIsClickable' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setIsClickable", "(Z)V", "GetSetIsClickable_ZHandler")]
		public virtual unsafe void SetIsClickable (bool isClickable)
		{
			const string __id = "setIsClickable.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The bool becomes a jboolean argument, matching the Z in "(Z)V".
			__args [0] = new JniArgumentValue (isClickable);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setMaxValue(int), cached in cb_setMaxValue_I.
		/// </summary>
		static Delegate GetSetMaxValue_IHandler ()
		{
			if (cb_setMaxValue_I == null)
				cb_setMaxValue_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetMaxValue_I);
			return cb_setMaxValue_I;
		}

		static void n_SetMaxValue_I (IntPtr jnienv, IntPtr native__this, int max)
		{
			global::Com.Renveto.Widget.RENVETOArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMaxValue (max);
		}
#pragma warning restore 0169

		static Delegate cb_setMaxValue_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOArcSeekBar']/method[@name='setMaxValue' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setMaxValue", "(I)V", "GetSetMaxValue_IHandler")]
		public virtual unsafe void SetMaxValue (int max)
		{
			// Managed code does not compare max with any minimum before forwarding, so calls made
			// in either order reach Java as they are.
			const string __id = "setMaxValue.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (max);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setMinValue(int), cached in cb_setMinValue_I.
		/// </summary>
		static Delegate GetSetMinValue_IHandler ()
		{
			if (cb_setMinValue_I == null)
				cb_setMinValue_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetMinValue_I);
			return cb_setMinValue_I;
		}

		static void n_SetMinValue_I (IntPtr jnienv, IntPtr native__this, int min)
		{
			global::Com.Renveto.Widget.RENVETOArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMinValue (min);
		}
#pragma warning restore 0169

		static Delegate cb_setMinValue_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOArcSeekBar']/method[@name='setMinValue' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setMinValue", "(I)V", "GetSetMinValue_IHandler")]
		public virtual unsafe void SetMinValue (int min)
		{
			// Uses the same single-int forwarding as SetMaxValue; nothing here keeps min below
			// max.
			const string __id = "setMinValue.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (min);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setOnProgressChangeListener. It uses the object-pointer delegate shape
		/// because the listener arrives as a Java reference.
		/// </summary>
		static Delegate GetSetOnProgressChangeListener_Lcom_renveto_widget_RENVETOArcSeekBar_OnProgressChangeListener_Handler ()
		{
			if (cb_setOnProgressChangeListener_Lcom_renveto_widget_RENVETOArcSeekBar_OnProgressChangeListener_ == null)
				cb_setOnProgressChangeListener_Lcom_renveto_widget_RENVETOArcSeekBar_OnProgressChangeListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnProgressChangeListener_Lcom_renveto_widget_RENVETOArcSeekBar_OnProgressChangeListener_);
			return cb_setOnProgressChangeListener_Lcom_renveto_widget_RENVETOArcSeekBar_OnProgressChangeListener_;
		}

		static void n_SetOnProgressChangeListener_Lcom_renveto_widget_RENVETOArcSeekBar_OnProgressChangeListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_onProgressChangeListener)
		{
			global::Com.Renveto.Widget.RENVETOArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the Java listener without taking ownership. If the listener has no managed
			// peer, the runtime wraps it with IOnProgressChangeListenerInvoker, which the
			// interface's Register attribute names. A null reference gives null.
			global::Com.Renveto.Widget.RENVETOArcSeekBar.IOnProgressChangeListener onProgressChangeListener = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar.IOnProgressChangeListener> (native_onProgressChangeListener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnProgressChangeListener (onProgressChangeListener);
		}
#pragma warning restore 0169

		static Delegate cb_setOnProgressChangeListener_Lcom_renveto_widget_RENVETOArcSeekBar_OnProgressChangeListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOArcSeekBar']/method[@name='setOnProgressChangeListener' and count(parameter)=1 and parameter[1][@type='com.renveto.widget.RENVETOArcSeekBar.OnProgressChangeListener']]"
		[Register ("setOnProgressChangeListener", "(Lcom/renveto/widget/RENVETOArcSeekBar$OnProgressChangeListener;)V", "GetSetOnProgressChangeListener_Lcom_renveto_widget_RENVETOArcSeekBar_OnProgressChangeListener_Handler")]
		public virtual unsafe void SetOnProgressChangeListener (global::Com.Renveto.Widget.RENVETOArcSeekBar.IOnProgressChangeListener onProgressChangeListener)
		{
			// Users can call this directly. The three event accessors also call it: they pass
			// their shared implementor when adding a handler, and null once the last handler is
			// gone.
			const string __id = "setOnProgressChangeListener.(Lcom/renveto/widget/RENVETOArcSeekBar$OnProgressChangeListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener is sent as a zero handle, which Java receives as null. The event
				// remove path relies on this to detach the implementor.
				__args [0] = new JniArgumentValue ((onProgressChangeListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onProgressChangeListener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener's managed wrapper alive until Java has received its handle.
				GC.KeepAlive (onProgressChangeListener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setOpenAngle(float), using the float delegate shape.
		/// </summary>
		static Delegate GetSetOpenAngle_FHandler ()
		{
			if (cb_setOpenAngle_F == null)
				cb_setOpenAngle_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_SetOpenAngle_F);
			return cb_setOpenAngle_F;
		}

		static void n_SetOpenAngle_F (IntPtr jnienv, IntPtr native__this, float openAngle)
		{
			global::Com.Renveto.Widget.RENVETOArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetOpenAngle (openAngle);
		}
#pragma warning restore 0169

		static Delegate cb_setOpenAngle_F;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOArcSeekBar']/method[@name='setOpenAngle' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("setOpenAngle", "(F)V", "GetSetOpenAngle_FHandler")]
		public virtual unsafe void SetOpenAngle (float openAngle)
		{
			// The angle goes to Java as a jfloat, matching "(F)V"; managed code does not normalize
			// it to any range.
			const string __id = "setOpenAngle.(F)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (openAngle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setProgressBarColor(int), cached in cb_setProgressBarColor_I.
		/// </summary>
		static Delegate GetSetProgressBarColor_IHandler ()
		{
			if (cb_setProgressBarColor_I == null)
				cb_setProgressBarColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetProgressBarColor_I);
			return cb_setProgressBarColor_I;
		}

		static void n_SetProgressBarColor_I (IntPtr jnienv, IntPtr native__this, int colors)
		{
			global::Com.Renveto.Widget.RENVETOArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetProgressBarColor (colors);
		}
#pragma warning restore 0169

		static Delegate cb_setProgressBarColor_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOArcSeekBar']/method[@name='setProgressBarColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setProgressBarColor", "(I)V", "GetSetProgressBarColor_IHandler")]
		public virtual unsafe void SetProgressBarColor (int colors)
		{
			// Single-color counterpart of SetProgressBarColors; it forwards one int and does no
			// array marshaling.
			const string __id = "setProgressBarColor.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (colors);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for the int[] overload of the progress bar colors. Like the arc colors, the
		/// array arrives as a reference.
		/// </summary>
		static Delegate GetSetProgressBarColors_arrayIHandler ()
		{
			if (cb_setProgressBarColors_arrayI == null)
				cb_setProgressBarColors_arrayI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetProgressBarColors_arrayI);
			return cb_setProgressBarColors_arrayI;
		}

		static void n_SetProgressBarColors_arrayI (IntPtr jnienv, IntPtr native__this, IntPtr native_colors)
		{
			global::Com.Renveto.Widget.RENVETOArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Performs the same array round trip as n_SetArcColors_arrayI: the Java array is
			// copied to a managed array, the method is called, and the array is copied back when
			// it is not null.
			int[] colors = (int[]) JNIEnv.GetArray (native_colors, JniHandleOwnership.DoNotTransfer, typeof (int));
			__this.SetProgressBarColors (colors);
			if (colors != null)
				JNIEnv.CopyArray (colors, native_colors);
		}
#pragma warning restore 0169

		static Delegate cb_setProgressBarColors_arrayI;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOArcSeekBar']/method[@name='setProgressBarColors' and count(parameter)=1 and parameter[1][@type='int[]']]"
		[Register ("setProgressBarColors", "([I)V", "GetSetProgressBarColors_arrayIHandler")]
		public virtual unsafe void SetProgressBarColors (int[] colors)
		{
			// Marshals the array as SetArcColors does. Java gets a copy of the array; when colors
			// is not null, changes are copied back and the local reference is freed.
			const string __id = "setProgressBarColors.([I)V";
			IntPtr native_colors = JNIEnv.NewArray (colors);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_colors);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				if (colors != null) {
					JNIEnv.CopyArray (native_colors, colors);
					JNIEnv.DeleteLocalRef (native_colors);
				}
				GC.KeepAlive (colors);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setProgressBarUnitSring. The name is kept exactly as the Java method
		/// spells it, because JNI finds methods by that exact name.
		/// </summary>
		static Delegate GetSetProgressBarUnitSring_Ljava_lang_String_Handler ()
		{
			if (cb_setProgressBarUnitSring_Ljava_lang_String_ == null)
				cb_setProgressBarUnitSring_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetProgressBarUnitSring_Ljava_lang_String_);
			return cb_setProgressBarUnitSring_Ljava_lang_String_;
		}

		static void n_SetProgressBarUnitSring_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_progressBarUnitSring)
		{
			global::Com.Renveto.Widget.RENVETOArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the Java string to a managed string without taking ownership of the
			// reference Java passed in.
			string progressBarUnitSring = JNIEnv.GetString (native_progressBarUnitSring, JniHandleOwnership.DoNotTransfer);
			__this.SetProgressBarUnitSring (progressBarUnitSring);
		}
#pragma warning restore 0169

		static Delegate cb_setProgressBarUnitSring_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOArcSeekBar']/method[@name='setProgressBarUnitSring' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setProgressBarUnitSring", "(Ljava/lang/String;)V", "GetSetProgressBarUnitSring_Ljava_lang_String_Handler")]
		public virtual unsafe void SetProgressBarUnitSring (string progressBarUnitSring)
		{
			const string __id = "setProgressBarUnitSring.(Ljava/lang/String;)V";
			// Creates a Java string local reference from the managed string. That reference is
			// owned here and must be freed.
			IntPtr native_progressBarUnitSring = JNIEnv.NewString (progressBarUnitSring);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_progressBarUnitSring);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The reference is deleted in finally so it is released even if the Java call
				// throws. Unlike the array setters, nothing is copied back, because a Java string
				// cannot be changed.
				JNIEnv.DeleteLocalRef (native_progressBarUnitSring);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setProgressTextColor(int), cached in cb_setProgressTextColor_I.
		/// </summary>
		static Delegate GetSetProgressTextColor_IHandler ()
		{
			if (cb_setProgressTextColor_I == null)
				cb_setProgressTextColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetProgressTextColor_I);
			return cb_setProgressTextColor_I;
		}

		static void n_SetProgressTextColor_I (IntPtr jnienv, IntPtr native__this, int textPaintColor)
		{
			global::Com.Renveto.Widget.RENVETOArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetProgressTextColor (textPaintColor);
		}
#pragma warning restore 0169

		static Delegate cb_setProgressTextColor_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOArcSeekBar']/method[@name='setProgressTextColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setProgressTextColor", "(I)V", "GetSetProgressTextColor_IHandler")]
		public virtual unsafe void SetProgressTextColor (int textPaintColor)
		{
			// Forwards one int color for the progress text without conversion.
			const string __id = "setProgressTextColor.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (textPaintColor);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setProgressTextSize(int), cached in cb_setProgressTextSize_I.
		/// </summary>
		static Delegate GetSetProgressTextSize_IHandler ()
		{
			if (cb_setProgressTextSize_I == null)
				cb_setProgressTextSize_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetProgressTextSize_I);
			return cb_setProgressTextSize_I;
		}

		static void n_SetProgressTextSize_I (IntPtr jnienv, IntPtr native__this, int textSize)
		{
			global::Com.Renveto.Widget.RENVETOArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetProgressTextSize (textSize);
		}
#pragma warning restore 0169

		static Delegate cb_setProgressTextSize_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOArcSeekBar']/method[@name='setProgressTextSize' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setProgressTextSize", "(I)V", "GetSetProgressTextSize_IHandler")]
		public virtual unsafe void SetProgressTextSize (int textSize)
		{
			// The size goes as an int; managed code applies no unit conversion.
			const string __id = "setProgressTextSize.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (textSize);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setTextDefaultDistance(int), cached in cb_setTextDefaultDistance_I.
		/// </summary>
		static Delegate GetSetTextDefaultDistance_IHandler ()
		{
			if (cb_setTextDefaultDistance_I == null)
				cb_setTextDefaultDistance_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetTextDefaultDistance_I);
			return cb_setTextDefaultDistance_I;
		}

		static void n_SetTextDefaultDistance_I (IntPtr jnienv, IntPtr native__this, int textDefaultDistance)
		{
			global::Com.Renveto.Widget.RENVETOArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTextDefaultDistance (textDefaultDistance);
		}
#pragma warning restore 0169

		static Delegate cb_setTextDefaultDistance_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOArcSeekBar']/method[@name='setTextDefaultDistance' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setTextDefaultDistance", "(I)V", "GetSetTextDefaultDistance_IHandler")]
		public virtual unsafe void SetTextDefaultDistance (int textDefaultDistance)
		{
			// Forwards the distance to Java unchanged, as a single jint.
			const string __id = "setTextDefaultDistance.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (textDefaultDistance);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setThumbColor(int), cached in cb_setThumbColor_I.
		/// </summary>
		static Delegate GetSetThumbColor_IHandler ()
		{
			if (cb_setThumbColor_I == null)
				cb_setThumbColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetThumbColor_I);
			return cb_setThumbColor_I;
		}

		static void n_SetThumbColor_I (IntPtr jnienv, IntPtr native__this, int thumbColor)
		{
			global::Com.Renveto.Widget.RENVETOArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetThumbColor (thumbColor);
		}
#pragma warning restore 0169

		static Delegate cb_setThumbColor_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOArcSeekBar']/method[@name='setThumbColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setThumbColor", "(I)V", "GetSetThumbColor_IHandler")]
		public virtual unsafe void SetThumbColor (int thumbColor)
		{
			// Forwards the thumb color as a jint without conversion.
			const string __id = "setThumbColor.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (thumbColor);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setThumbMode(int), cached in cb_setThumbMode_I.
		/// </summary>
		static Delegate GetSetThumbMode_IHandler ()
		{
			if (cb_setThumbMode_I == null)
				cb_setThumbMode_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetThumbMode_I);
			return cb_setThumbMode_I;
		}

		static void n_SetThumbMode_I (IntPtr jnienv, IntPtr native__this, int thumbMode)
		{
			global::Com.Renveto.Widget.RENVETOArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetThumbMode (thumbMode);
		}
#pragma warning restore 0169

		static Delegate cb_setThumbMode_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOArcSeekBar']/method[@name='setThumbMode' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setThumbMode", "(I)V", "GetSetThumbMode_IHandler")]
		public virtual unsafe void SetThumbMode (int thumbMode)
		{
			// The ThumbMode constants fit this parameter; for example, SetThumbMode(ThumbModeFill)
			// sends 1. Managed code does not reject other values.
			const string __id = "setThumbMode.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (thumbMode);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setThumbRadius(int), cached in cb_setThumbRadius_I.
		/// </summary>
		static Delegate GetSetThumbRadius_IHandler ()
		{
			if (cb_setThumbRadius_I == null)
				cb_setThumbRadius_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetThumbRadius_I);
			return cb_setThumbRadius_I;
		}

		static void n_SetThumbRadius_I (IntPtr jnienv, IntPtr native__this, int thumbRadius)
		{
			global::Com.Renveto.Widget.RENVETOArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetThumbRadius (thumbRadius);
		}
#pragma warning restore 0169

		static Delegate cb_setThumbRadius_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOArcSeekBar']/method[@name='setThumbRadius' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setThumbRadius", "(I)V", "GetSetThumbRadius_IHandler")]
		public virtual unsafe void SetThumbRadius (int thumbRadius)
		{
			// Forwards the radius as a jint without checking it.
			const string __id = "setThumbRadius.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (thumbRadius);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
		/// <summary>
		/// This static JNI metadata for the widget is shared by every instance and connector. It
		/// resolves the Java class by name and caches method IDs under the id strings used above.
		/// </summary>
		private static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/RENVETOArcSeekBar", typeof (RENVETOArcSeekBar));
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOArcSeekBar.OnProgressChangeListener']"
		[Register ("com/renveto/widget/RENVETOArcSeekBar$OnProgressChangeListener", DoNotGenerateAcw=true)]
		internal class IOnProgressChangeListenerInvoker : global::Java.Lang.Object, IOnProgressChangeListener {
			/// <summary>
			/// The invoker wraps a Java listener that has no managed implementation. class_ref
			/// holds a global reference to that object's own Java class: it is taken in the
			/// constructor, released in Dispose, and used for method ID lookups.
			/// </summary>
			nint class_ref;
			/// <summary>
			/// java_class_ref is the interface's class from _members and is used only by Validate
			/// to check handles. It differs from the per-instance class_ref.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Here ThresholdClass is the wrapped object's concrete class, not the interface class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Returns the existing managed peer for handle if there is one, and otherwise a new
			/// wrapper. transfer is passed through so that ownership stays as the caller asked.
			/// </summary>
			public static IOnProgressChangeListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnProgressChangeListener> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the base constructor's argument list, so a handle of the wrong Java type
			/// is rejected before the wrapper holds any state.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				// The exception message names the object's actual Java class and the interface it
				// failed to match.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.renveto.widget.RENVETOArcSeekBar.OnProgressChangeListener"));
				return handle;
			}

			/// <summary>
			/// Frees the global class reference and zeroes it, so a second Dispose cannot delete it
			/// twice. The base then releases the object handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validate runs first, inside the base call. The body needs the object's handle, which
			/// exists only after the base constructor has run.
			/// </summary>
			public IOnProgressChangeListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference. It is promoted to a global one so it
				// stays valid beyond this JNI frame, and the local one is then freed.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// The connector fields and methods below are named in the interface's Register
			/// attributes. The runtime uses them when a managed type implements
			/// IOnProgressChangeListener and Java calls its methods.
			/// </summary>
			static Delegate cb_onProgressChanged_Lcom_renveto_widget_RENVETOArcSeekBar_IZ;
#pragma warning disable 0169
			/// <summary>
			/// Builds and caches the delegate for onProgressChanged. Its shape is the two JNI
			/// pointers plus an object, an int and a boolean.
			/// </summary>
			static Delegate GetOnProgressChanged_Lcom_renveto_widget_RENVETOArcSeekBar_IZHandler ()
			{
				if (cb_onProgressChanged_Lcom_renveto_widget_RENVETOArcSeekBar_IZ == null)
					cb_onProgressChanged_Lcom_renveto_widget_RENVETOArcSeekBar_IZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIZ_V) n_OnProgressChanged_Lcom_renveto_widget_RENVETOArcSeekBar_IZ);
				return cb_onProgressChanged_Lcom_renveto_widget_RENVETOArcSeekBar_IZ;
			}

			/// <summary>
			/// Finds the managed implementation behind the Java listener and the managed widget
			/// behind native_p0, then forwards the int and bool unchanged.
			/// </summary>
			static void n_OnProgressChanged_Lcom_renveto_widget_RENVETOArcSeekBar_IZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, bool p2)
			{
				global::Com.Renveto.Widget.RENVETOArcSeekBar.IOnProgressChangeListener __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar.IOnProgressChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Renveto.Widget.RENVETOArcSeekBar p0 = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnProgressChanged (p0, p1, p2);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance cache of the method ID; zero means it has not been looked up yet.
			/// </summary>
			IntPtr id_onProgressChanged_Lcom_renveto_widget_RENVETOArcSeekBar_IZ;
			public unsafe void OnProgressChanged (global::Com.Renveto.Widget.RENVETOArcSeekBar p0, int p1, bool p2)
			{
				// The ID is looked up on the object's concrete class on first use and reused for
				// later calls on this invoker.
				if (id_onProgressChanged_Lcom_renveto_widget_RENVETOArcSeekBar_IZ == IntPtr.Zero)
					id_onProgressChanged_Lcom_renveto_widget_RENVETOArcSeekBar_IZ = JNIEnv.GetMethodID (class_ref, "onProgressChanged", "(Lcom/renveto/widget/RENVETOArcSeekBar;IZ)V");
				// Uses a JValue array with JNIEnv.CallVoidMethod rather than _members. A null
				// widget becomes Java null.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onProgressChanged_Lcom_renveto_widget_RENVETOArcSeekBar_IZ, __args);
			}

			/// <summary>
			/// Same connector pattern for onStartTrackingTouch, which passes only the widget.
			/// </summary>
			static Delegate cb_onStartTrackingTouch_Lcom_renveto_widget_RENVETOArcSeekBar_;
#pragma warning disable 0169
			static Delegate GetOnStartTrackingTouch_Lcom_renveto_widget_RENVETOArcSeekBar_Handler ()
			{
				if (cb_onStartTrackingTouch_Lcom_renveto_widget_RENVETOArcSeekBar_ == null)
					cb_onStartTrackingTouch_Lcom_renveto_widget_RENVETOArcSeekBar_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnStartTrackingTouch_Lcom_renveto_widget_RENVETOArcSeekBar_);
				return cb_onStartTrackingTouch_Lcom_renveto_widget_RENVETOArcSeekBar_;
			}

			static void n_OnStartTrackingTouch_Lcom_renveto_widget_RENVETOArcSeekBar_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Renveto.Widget.RENVETOArcSeekBar.IOnProgressChangeListener __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar.IOnProgressChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Renveto.Widget.RENVETOArcSeekBar p0 = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnStartTrackingTouch (p0);
			}
#pragma warning restore 0169

			IntPtr id_onStartTrackingTouch_Lcom_renveto_widget_RENVETOArcSeekBar_;
			public unsafe void OnStartTrackingTouch (global::Com.Renveto.Widget.RENVETOArcSeekBar p0)
			{
				// Cached per instance, like the onProgressChanged ID, and looked up on class_ref.
				if (id_onStartTrackingTouch_Lcom_renveto_widget_RENVETOArcSeekBar_ == IntPtr.Zero)
					id_onStartTrackingTouch_Lcom_renveto_widget_RENVETOArcSeekBar_ = JNIEnv.GetMethodID (class_ref, "onStartTrackingTouch", "(Lcom/renveto/widget/RENVETOArcSeekBar;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onStartTrackingTouch_Lcom_renveto_widget_RENVETOArcSeekBar_, __args);
			}

			/// <summary>
			/// Same connector pattern for onStopTrackingTouch, again with only the widget argument.
			/// </summary>
			static Delegate cb_onStopTrackingTouch_Lcom_renveto_widget_RENVETOArcSeekBar_;
#pragma warning disable 0169
			static Delegate GetOnStopTrackingTouch_Lcom_renveto_widget_RENVETOArcSeekBar_Handler ()
			{
				if (cb_onStopTrackingTouch_Lcom_renveto_widget_RENVETOArcSeekBar_ == null)
					cb_onStopTrackingTouch_Lcom_renveto_widget_RENVETOArcSeekBar_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnStopTrackingTouch_Lcom_renveto_widget_RENVETOArcSeekBar_);
				return cb_onStopTrackingTouch_Lcom_renveto_widget_RENVETOArcSeekBar_;
			}

			static void n_OnStopTrackingTouch_Lcom_renveto_widget_RENVETOArcSeekBar_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Renveto.Widget.RENVETOArcSeekBar.IOnProgressChangeListener __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar.IOnProgressChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Renveto.Widget.RENVETOArcSeekBar p0 = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETOArcSeekBar> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnStopTrackingTouch (p0);
			}
#pragma warning restore 0169

			IntPtr id_onStopTrackingTouch_Lcom_renveto_widget_RENVETOArcSeekBar_;
			public unsafe void OnStopTrackingTouch (global::Com.Renveto.Widget.RENVETOArcSeekBar p0)
			{
				// Looked up once per invoker on its concrete class, then reused.
				if (id_onStopTrackingTouch_Lcom_renveto_widget_RENVETOArcSeekBar_ == IntPtr.Zero)
					id_onStopTrackingTouch_Lcom_renveto_widget_RENVETOArcSeekBar_ = JNIEnv.GetMethodID (class_ref, "onStopTrackingTouch", "(Lcom/renveto/widget/RENVETOArcSeekBar;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onStopTrackingTouch_Lcom_renveto_widget_RENVETOArcSeekBar_, __args);
			}
			/// <summary>
			/// The invoker's own metadata, keyed to the listener interface's Java name and the
			/// invoker type; java_class_ref reads its class from here.
			/// </summary>
			private static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/RENVETOArcSeekBar$OnProgressChangeListener", typeof (IOnProgressChangeListenerInvoker));
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOArcSeekBar.OnProgressChangeListener']"
		[Register ("com/renveto/widget/RENVETOArcSeekBar$OnProgressChangeListener", "", "Com.Renveto.Widget.RENVETOArcSeekBar/IOnProgressChangeListenerInvoker")]
		public interface IOnProgressChangeListener : global::Android.Runtime.IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOArcSeekBar.OnProgressChangeListener']/method[@name='onProgressChanged' and count(parameter)=3 and parameter[1][@type='com.renveto.widget.RENVETOArcSeekBar'] and parameter[2][@type='int'] and parameter[3][@type='boolean']]"
			[Register ("onProgressChanged", "(Lcom/renveto/widget/RENVETOArcSeekBar;IZ)V", "GetOnProgressChanged_Lcom_renveto_widget_RENVETOArcSeekBar_IZHandler:Com.Renveto.Widget.RENVETOArcSeekBar/IOnProgressChangeListenerInvoker, Shared.Droid.QualaZo")]
			void OnProgressChanged (global::Com.Renveto.Widget.RENVETOArcSeekBar p0, int p1, bool p2);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOArcSeekBar.OnProgressChangeListener']/method[@name='onStartTrackingTouch' and count(parameter)=1 and parameter[1][@type='com.renveto.widget.RENVETOArcSeekBar']]"
			[Register ("onStartTrackingTouch", "(Lcom/renveto/widget/RENVETOArcSeekBar;)V", "GetOnStartTrackingTouch_Lcom_renveto_widget_RENVETOArcSeekBar_Handler:Com.Renveto.Widget.RENVETOArcSeekBar/IOnProgressChangeListenerInvoker, Shared.Droid.QualaZo")]
			void OnStartTrackingTouch (global::Com.Renveto.Widget.RENVETOArcSeekBar p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget']/class[@name='RENVETOArcSeekBar.OnProgressChangeListener']/method[@name='onStopTrackingTouch' and count(parameter)=1 and parameter[1][@type='com.renveto.widget.RENVETOArcSeekBar']]"
			[Register ("onStopTrackingTouch", "(Lcom/renveto/widget/RENVETOArcSeekBar;)V", "GetOnStopTrackingTouch_Lcom_renveto_widget_RENVETOArcSeekBar_Handler:Com.Renveto.Widget.RENVETOArcSeekBar/IOnProgressChangeListenerInvoker, Shared.Droid.QualaZo")]
			void OnStopTrackingTouch (global::Com.Renveto.Widget.RENVETOArcSeekBar p0);

		}

		/// <summary>
		/// Event data for ProgressChanged. It holds the three onProgressChanged arguments exactly
		/// as Java passed them and cannot be changed after construction.
		/// </summary>
		public class ProgressChangedEventArgs : global::System.EventArgs {

			public ProgressChangedEventArgs (global::Com.Renveto.Widget.RENVETOArcSeekBar p0, int p1, bool p2)
			{
				this.p0 = p0;
				this.p1 = p1;
				this.p2 = p2;
			}

			global::Com.Renveto.Widget.RENVETOArcSeekBar p0;
			public global::Com.Renveto.Widget.RENVETOArcSeekBar P0 {
				get { return p0; }
			}

			int p1;
			public int P1 {
				get { return p1; }
			}

			bool p2;
			public bool P2 {
				get { return p2; }
			}
		}

		/// <summary>
		/// Event data for StartTrackingTouch, carrying only the widget argument.
		/// </summary>
		public class StartTrackingTouchEventArgs : global::System.EventArgs {

			public StartTrackingTouchEventArgs (global::Com.Renveto.Widget.RENVETOArcSeekBar p0)
			{
				this.p0 = p0;
			}

			global::Com.Renveto.Widget.RENVETOArcSeekBar p0;
			public global::Com.Renveto.Widget.RENVETOArcSeekBar P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Event data for StopTrackingTouch, carrying only the widget argument.
		/// </summary>
		public class StopTrackingTouchEventArgs : global::System.EventArgs {

			public StopTrackingTouchEventArgs (global::Com.Renveto.Widget.RENVETOArcSeekBar p0)
			{
				this.p0 = p0;
			}

			global::Com.Renveto.Widget.RENVETOArcSeekBar p0;
			public global::Com.Renveto.Widget.RENVETOArcSeekBar P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// This managed listener is registered under the Java class name given here, so Java can
		/// hold it as an OnProgressChangeListener. Each callback raises one of its three delegate
		/// fields.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/renveto/widget/RENVETOArcSeekBar_OnProgressChangeListenerImplementor")]
		internal sealed class IOnProgressChangeListenerImplementor : global::Java.Lang.Object, IOnProgressChangeListener {
			/// <summary>
			/// The managed sender is passed as the event source. It is the RENVETOArcSeekBar that
			/// created this implementor.
			/// </summary>
			object sender;

			/// <summary>
			/// Creates the Java object with its no-argument constructor. The base receives the new
			/// local reference and takes ownership of it.
			/// </summary>
			public IOnProgressChangeListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/renveto/widget/RENVETOArcSeekBar_OnProgressChangeListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// Runs the Java constructor only after the handle is bound to this object, in the
				// same two-step order as the widget constructors.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// These are public fields rather than events so that the EventHelper lambdas can add
			/// and remove delegates directly. Each field can hold several handlers as a multicast
			/// delegate.
			/// </summary>
			public EventHandler<global::Com.Renveto.Widget.RENVETOArcSeekBar.ProgressChangedEventArgs> OnProgressChangedHandler;
			public EventHandler<global::Com.Renveto.Widget.RENVETOArcSeekBar.StartTrackingTouchEventArgs> OnStartTrackingTouchHandler;
			public EventHandler<global::Com.Renveto.Widget.RENVETOArcSeekBar.StopTrackingTouchEventArgs> OnStopTrackingTouchHandler;

			public void OnProgressChanged (global::Com.Renveto.Widget.RENVETOArcSeekBar p0, int p1, bool p2)
			{
				// The handler is copied to a local first, so a handler removed between the check
				// and the call cannot cause a null invocation. With no handler, the callback does
				// nothing.
				var __h = OnProgressChangedHandler;
				if (__h != null)
					__h (sender, new global::Com.Renveto.Widget.RENVETOArcSeekBar.ProgressChangedEventArgs (p0, p1, p2));
			}

			public void OnStartTrackingTouch (global::Com.Renveto.Widget.RENVETOArcSeekBar p0)
			{
				// Same copy-then-check as OnProgressChanged; a new StartTrackingTouchEventArgs is
				// built for each call.
				var __h = OnStartTrackingTouchHandler;
				if (__h != null)
					__h (sender, new global::Com.Renveto.Widget.RENVETOArcSeekBar.StartTrackingTouchEventArgs (p0));
			}

			public void OnStopTrackingTouch (global::Com.Renveto.Widget.RENVETOArcSeekBar p0)
			{
				// Same copy-then-check for stop tracking; no event data is built when no handler
				// is attached.
				var __h = OnStopTrackingTouchHandler;
				if (__h != null)
					__h (sender, new global::Com.Renveto.Widget.RENVETOArcSeekBar.StopTrackingTouchEventArgs (p0));
			}

			/// <summary>
			/// Returns true only when all three fields are null. For example, if ProgressChanged
			/// and StopTrackingTouch handlers were added and both removed, with no
			/// StartTrackingTouch handler, this returns true and the event remove path detaches the
			/// listener.
			/// </summary>
			internal static bool __IsEmpty (IOnProgressChangeListenerImplementor value)
			{
				return value.OnProgressChangedHandler == null && value.OnStartTrackingTouchHandler == null && value.OnStopTrackingTouchHandler == null;
			}
		}

		/// <summary>
		/// All three events share weak_implementor_SetOnProgressChangeListener, so one implementor
		/// and one Java listener serve them. Adding a ProgressChanged handler first creates and
		/// installs the implementor. Adding a StopTrackingTouch handler later reuses it, and
		/// removing ProgressChanged keeps it while StopTrackingTouch remains.
		/// </summary>
		public event EventHandler<global::Com.Renveto.Widget.RENVETOArcSeekBar.ProgressChangedEventArgs> ProgressChanged {
			add {
				// EventHelper takes the live implementor from the weak reference. If there is
				// none, it creates one with __CreateIOnProgressChangeListenerImplementor and
				// passes it to SetOnProgressChangeListener. It then applies the += lambda to the
				// implementor.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Renveto.Widget.RENVETOArcSeekBar.IOnProgressChangeListener, global::Com.Renveto.Widget.RENVETOArcSeekBar.IOnProgressChangeListenerImplementor> (
						ref weak_implementor_SetOnProgressChangeListener,
						__CreateIOnProgressChangeListenerImplementor,
						SetOnProgressChangeListener,
						(__h) => __h.OnProgressChangedHandler += value);
			}
			remove {
				// Applies -= to the shared implementor. If __IsEmpty then reports no handlers
				// left, the lambda passes null to SetOnProgressChangeListener, which detaches the
				// listener on the Java side.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Renveto.Widget.RENVETOArcSeekBar.IOnProgressChangeListener, global::Com.Renveto.Widget.RENVETOArcSeekBar.IOnProgressChangeListenerImplementor> (
						ref weak_implementor_SetOnProgressChangeListener,
						global::Com.Renveto.Widget.RENVETOArcSeekBar.IOnProgressChangeListenerImplementor.__IsEmpty,
						(__v) => SetOnProgressChangeListener (null),
						(__h) => __h.OnProgressChangedHandler -= value);
			}
		}

		/// <summary>
		/// Uses the same shared implementor as ProgressChanged; only the delegate field it touches
		/// differs.
		/// </summary>
		public event EventHandler<global::Com.Renveto.Widget.RENVETOArcSeekBar.StartTrackingTouchEventArgs> StartTrackingTouch {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Renveto.Widget.RENVETOArcSeekBar.IOnProgressChangeListener, global::Com.Renveto.Widget.RENVETOArcSeekBar.IOnProgressChangeListenerImplementor> (
						ref weak_implementor_SetOnProgressChangeListener,
						__CreateIOnProgressChangeListenerImplementor,
						SetOnProgressChangeListener,
						(__h) => __h.OnStartTrackingTouchHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Renveto.Widget.RENVETOArcSeekBar.IOnProgressChangeListener, global::Com.Renveto.Widget.RENVETOArcSeekBar.IOnProgressChangeListenerImplementor> (
						ref weak_implementor_SetOnProgressChangeListener,
						global::Com.Renveto.Widget.RENVETOArcSeekBar.IOnProgressChangeListenerImplementor.__IsEmpty,
						(__v) => SetOnProgressChangeListener (null),
						(__h) => __h.OnStartTrackingTouchHandler -= value);
			}
		}

		/// <summary>
		/// Uses the same shared implementor; this is the only one of the three events tied to
		/// OnStopTrackingTouchHandler.
		/// </summary>
		public event EventHandler<global::Com.Renveto.Widget.RENVETOArcSeekBar.StopTrackingTouchEventArgs> StopTrackingTouch {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Renveto.Widget.RENVETOArcSeekBar.IOnProgressChangeListener, global::Com.Renveto.Widget.RENVETOArcSeekBar.IOnProgressChangeListenerImplementor> (
						ref weak_implementor_SetOnProgressChangeListener,
						__CreateIOnProgressChangeListenerImplementor,
						SetOnProgressChangeListener,
						(__h) => __h.OnStopTrackingTouchHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Renveto.Widget.RENVETOArcSeekBar.IOnProgressChangeListener, global::Com.Renveto.Widget.RENVETOArcSeekBar.IOnProgressChangeListenerImplementor> (
						ref weak_implementor_SetOnProgressChangeListener,
						global::Com.Renveto.Widget.RENVETOArcSeekBar.IOnProgressChangeListenerImplementor.__IsEmpty,
						(__v) => SetOnProgressChangeListener (null),
						(__h) => __h.OnStopTrackingTouchHandler -= value);
			}
		}

		/// <summary>
		/// Held weakly, so this field alone does not keep the implementor alive. If the implementor
		/// has been collected, the next add creates and installs a new one.
		/// </summary>
		global::System.WeakReference weak_implementor_SetOnProgressChangeListener;

		/// <summary>
		/// EventHelper calls this factory only when there is no live implementor, so several
		/// subscriptions in a row share one object.
		/// </summary>
		global::Com.Renveto.Widget.RENVETOArcSeekBar.IOnProgressChangeListenerImplementor __CreateIOnProgressChangeListenerImplementor ()
		{
			return new global::Com.Renveto.Widget.RENVETOArcSeekBar.IOnProgressChangeListenerImplementor (this);
		}
	}
}
