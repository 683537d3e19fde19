/*
 * Exposes the Java view class com/renveto/widget/RENVETODiyArcSeekBar to managed code, and lets
 * managed code subclass it and listen to it. Managed calls such as SetMaxValue or the Progress
 * setter pack their arguments into JNI values. They then dispatch through the shared _members
 * table by a "name.signature" key. The reverse direction runs through the cb_ delegates and n_
 * methods, which the runtime binds when a managed subclass overrides a virtual member, so a Java
 * call lands on the override. The three public events share one listener implementor, registered
 * with the Java view on the first subscription and cleared after the last handler leaves. A Java
 * listener with no managed peer is wrapped in the invoker class, and the event-args classes carry
 * callback arguments to handlers.
 */
using System;
using Android.Runtime;
using Android.Util;
using Android.Graphics;
using Android.Content;
using Android.Views;

using Java.Interop;

namespace Com.Renveto.Widget {
	/// <summary>
	/// DoNotGenerateAcw=true means no Java wrapper class is emitted for this type; the Java class
	/// named here already exists, and it is the one that is instantiated and called.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/renveto/widget/RENVETODiyArcSeekBar", DoNotGenerateAcw=true)]
	public class RENVETODiyArcSeekBar : global::Android.Views.View {
		/// <summary>
		/// Cached delegate for the Java-to-managed path of getColor. GetGetColorHandler builds it
		/// on the first request and reuses it afterwards; every cb_ field below follows the same
		/// lazy pattern.
		/// </summary>
		static Delegate cb_getColor;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method by the name given in the getColor Register attribute when
		/// a managed subclass overrides Color. The delegate it returns is what the Java native
		/// method ends up calling.
		/// </summary>
		static Delegate GetGetColorHandler ()
		{
			if (cb_getColor == null)
				cb_getColor = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetColor);
			return cb_getColor;
		}

		/// <summary>
		/// Entry point from Java. It resolves the managed peer with DoNotTransfer, because the
		/// handle is borrowed from the JNI call and must not be released here. It then reads the
		/// virtual Color, so a managed override supplies the value. Every n_ method below has this
		/// shape.
		/// </summary>
		static int n_GetColor (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renveto.Widget.RENVETODiyArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Color;
		}
#pragma warning restore 0169

		static Delegate cb_getProgress;
#pragma warning disable 0169
		static Delegate GetGetProgressHandler ()
		{
			if (cb_getProgress == null)
				cb_getProgress = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetProgress);
			return cb_getProgress;
		}

		/// <summary>
		/// Same path for getProgress; the value comes from the virtual Progress getter.
		/// </summary>
		static int n_GetProgress (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renveto.Widget.RENVETODiyArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Progress;
		}
#pragma warning restore 0169

		static Delegate cb_setProgress_I;
#pragma warning disable 0169
		static Delegate GetSetProgress_IHandler ()
		{
			if (cb_setProgress_I == null)
				cb_setProgress_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetProgress_I);
			return cb_setProgress_I;
		}

		/// <summary>
		/// A Java call to setProgress goes through the managed Progress setter, so a subclass that
		/// overrides Progress sees every Java-side set as well as managed ones.
		/// </summary>
		static void n_SetProgress_I (IntPtr jnienv, IntPtr native__this, int progress)
		{
			global::Com.Renveto.Widget.RENVETODiyArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Progress = progress;
		}
#pragma warning restore 0169

		static Delegate cb_resizeImage_Landroid_graphics_Bitmap_FF;
#pragma warning disable 0169
		static Delegate GetResizeImage_Landroid_graphics_Bitmap_FFHandler ()
		{
			if (cb_resizeImage_Landroid_graphics_Bitmap_FF == null)
				cb_resizeImage_Landroid_graphics_Bitmap_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLFF_L) n_ResizeImage_Landroid_graphics_Bitmap_FF);
			return cb_resizeImage_Landroid_graphics_Bitmap_FF;
		}

		/// <summary>
		/// Resolves both the view and the Bitmap argument as borrowed handles, then calls the
		/// virtual ResizeImage.
		/// </summary>
		static IntPtr n_ResizeImage_Landroid_graphics_Bitmap_FF (IntPtr jnienv, IntPtr native__this, IntPtr native_bitmap, float width, float height)
		{
			global::Com.Renveto.Widget.RENVETODiyArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Bitmap bitmap = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_bitmap, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle hands the result back as a new JNI local reference, which Java
			// receives as the method's return value.
			return JNIEnv.ToLocalJniHandle (__this.ResizeImage (bitmap, width, height));
		}
#pragma warning restore 0169

		static Delegate cb_setArcColor_I;
#pragma warning disable 0169
		static Delegate GetSetArcColor_IHandler ()
		{
			if (cb_setArcColor_I == null)
				cb_setArcColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetArcColor_I);
			return cb_setArcColor_I;
		}

		static void n_SetArcColor_I (IntPtr jnienv, IntPtr native__this, int colors)
		{
			global::Com.Renveto.Widget.RENVETODiyArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetArcColor (colors);
		}
#pragma warning restore 0169

		static Delegate cb_setArcColors_arrayI;
#pragma warning disable 0169
		static Delegate GetSetArcColors_arrayIHandler ()
		{
			if (cb_setArcColors_arrayI == null)
				cb_setArcColors_arrayI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetArcColors_arrayI);
			return cb_setArcColors_arrayI;
		}

		/// <summary>
		/// Array variant of the handler pattern, used when Java calls setArcColors on an object
		/// whose managed class overrides SetArcColors.
		/// </summary>
		static void n_SetArcColors_arrayI (IntPtr jnienv, IntPtr native__this, IntPtr native_colors)
		{
			global::Com.Renveto.Widget.RENVETODiyArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java int[] is copied into a new managed array; the override works on that copy,
			// not on the Java array itself.
			int[] colors = (int[]) JNIEnv.GetArray (native_colors, JniHandleOwnership.DoNotTransfer, typeof (int));
			__this.SetArcColors (colors);
			// Writes any change the override made to the copy back into the Java array so the Java
			// caller sees it. This is skipped when Java passed null, since there is nothing to
			// copy into.
			if (colors != null)
				JNIEnv.CopyArray (colors, native_colors);
		}
#pragma warning restore 0169

		static Delegate cb_setArcWidth_I;
#pragma warning disable 0169
		static Delegate GetSetArcWidth_IHandler ()
		{
			if (cb_setArcWidth_I == null)
				cb_setArcWidth_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetArcWidth_I);
			return cb_setArcWidth_I;
		}

		static void n_SetArcWidth_I (IntPtr jnienv, IntPtr native__this, int arcWidth)
		{
			global::Com.Renveto.Widget.RENVETODiyArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetArcWidth (arcWidth);
		}
#pragma warning restore 0169

		static Delegate cb_setIsClickable_Z;
#pragma warning disable 0169
		static Delegate GetSetIsClickable_ZHandler ()
		{
			if (cb_setIsClickable_Z == null)
				cb_setIsClickable_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetIsClickable_Z);
			return cb_setIsClickable_Z;
		}

		/// <summary>
		/// The bool arrives already converted from the JNI boolean, and it is forwarded as is to
		/// SetIsClickable.
		/// </summary>
		static void n_SetIsClickable_Z (IntPtr jnienv, IntPtr native__this, bool isClickable)
		{
			global::Com.Renveto.Widget.RENVETODiyArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetIsClickable (isClickable);
		}
#pragma warning restore 0169

		static Delegate cb_setMaxValue_I;
#pragma warning disable 0169
		static Delegate GetSetMaxValue_IHandler ()
		{
			if (cb_setMaxValue_I == null)
				cb_setMaxValue_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetMaxValue_I);
			return cb_setMaxValue_I;
		}

		static void n_SetMaxValue_I (IntPtr jnienv, IntPtr native__this, int max)
		{
			global::Com.Renveto.Widget.RENVETODiyArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMaxValue (max);
		}
#pragma warning restore 0169

		static Delegate cb_setMinValue_I;
#pragma warning disable 0169
		static Delegate GetSetMinValue_IHandler ()
		{
			if (cb_setMinValue_I == null)
				cb_setMinValue_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetMinValue_I);
			return cb_setMinValue_I;
		}

		static void n_SetMinValue_I (IntPtr jnienv, IntPtr native__this, int min)
		{
			global::Com.Renveto.Widget.RENVETODiyArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMinValue (min);
		}
#pragma warning restore 0169

		static Delegate cb_setOffline_Z;
#pragma warning disable 0169
		static Delegate GetSetOffline_ZHandler ()
		{
			if (cb_setOffline_Z == null)
				cb_setOffline_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetOffline_Z);
			return cb_setOffline_Z;
		}

		static void n_SetOffline_Z (IntPtr jnienv, IntPtr native__this, bool offline)
		{
			global::Com.Renveto.Widget.RENVETODiyArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetOffline (offline);
		}
#pragma warning restore 0169

		static Delegate cb_setOnProgressChangeListener_Lcom_renveto_widget_RENVETODiyArcSeekBar_OnProgressChangeListener_;
#pragma warning disable 0169
		static Delegate GetSetOnProgressChangeListener_Lcom_renveto_widget_RENVETODiyArcSeekBar_OnProgressChangeListener_Handler ()
		{
			if (cb_setOnProgressChangeListener_Lcom_renveto_widget_RENVETODiyArcSeekBar_OnProgressChangeListener_ == null)
				cb_setOnProgressChangeListener_Lcom_renveto_widget_RENVETODiyArcSeekBar_OnProgressChangeListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnProgressChangeListener_Lcom_renveto_widget_RENVETODiyArcSeekBar_OnProgressChangeListener_);
			return cb_setOnProgressChangeListener_Lcom_renveto_widget_RENVETODiyArcSeekBar_OnProgressChangeListener_;
		}

		/// <summary>
		/// Java passes the listener object; the managed setter receives its managed form.
		/// </summary>
		static void n_SetOnProgressChangeListener_Lcom_renveto_widget_RENVETODiyArcSeekBar_OnProgressChangeListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_onProgressChangeListener)
		{
			global::Com.Renveto.Widget.RENVETODiyArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A Java listener with no managed peer comes back as an
			// IOnProgressChangeListenerInvoker, the type named in the interface's Register
			// attribute.
			global::Com.Renveto.Widget.RENVETODiyArcSeekBar.IOnProgressChangeListener onProgressChangeListener = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar.IOnProgressChangeListener> (native_onProgressChangeListener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnProgressChangeListener (onProgressChangeListener);
		}
#pragma warning restore 0169

		static Delegate cb_setOpenAngle_F;
#pragma warning disable 0169
		static Delegate GetSetOpenAngle_FHandler ()
		{
			if (cb_setOpenAngle_F == null)
				cb_setOpenAngle_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_SetOpenAngle_F);
			return cb_setOpenAngle_F;
		}

		static void n_SetOpenAngle_F (IntPtr jnienv, IntPtr native__this, float openAngle)
		{
			global::Com.Renveto.Widget.RENVETODiyArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetOpenAngle (openAngle);
		}
#pragma warning restore 0169

		static Delegate cb_setProgressBarColor_I;
#pragma warning disable 0169
		static Delegate GetSetProgressBarColor_IHandler ()
		{
			if (cb_setProgressBarColor_I == null)
				cb_setProgressBarColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetProgressBarColor_I);
			return cb_setProgressBarColor_I;
		}

		static void n_SetProgressBarColor_I (IntPtr jnienv, IntPtr native__this, int colors)
		{
			global::Com.Renveto.Widget.RENVETODiyArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetProgressBarColor (colors);
		}
#pragma warning restore 0169

		static Delegate cb_setProgressBarColors_arrayI;
#pragma warning disable 0169
		static Delegate GetSetProgressBarColors_arrayIHandler ()
		{
			if (cb_setProgressBarColors_arrayI == null)
				cb_setProgressBarColors_arrayI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetProgressBarColors_arrayI);
			return cb_setProgressBarColors_arrayI;
		}

		/// <summary>
		/// Same copy-in, call, copy-back sequence as n_SetArcColors_arrayI, here for
		/// setProgressBarColors.
		/// </summary>
		static void n_SetProgressBarColors_arrayI (IntPtr jnienv, IntPtr native__this, IntPtr native_colors)
		{
			global::Com.Renveto.Widget.RENVETODiyArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			int[] colors = (int[]) JNIEnv.GetArray (native_colors, JniHandleOwnership.DoNotTransfer, typeof (int));
			__this.SetProgressBarColors (colors);
			if (colors != null)
				JNIEnv.CopyArray (colors, native_colors);
		}
#pragma warning restore 0169

		static Delegate cb_setProgressBarOfflineColors_I;
#pragma warning disable 0169
		static Delegate GetSetProgressBarOfflineColors_IHandler ()
		{
			if (cb_setProgressBarOfflineColors_I == null)
				cb_setProgressBarOfflineColors_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetProgressBarOfflineColors_I);
			return cb_setProgressBarOfflineColors_I;
		}

		static void n_SetProgressBarOfflineColors_I (IntPtr jnienv, IntPtr native__this, int colors)
		{
			global::Com.Renveto.Widget.RENVETODiyArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetProgressBarOfflineColors (colors);
		}
#pragma warning restore 0169

		static Delegate cb_setSeekBarPadding_F;
#pragma warning disable 0169
		static Delegate GetSetSeekBarPadding_FHandler ()
		{
			if (cb_setSeekBarPadding_F == null)
				cb_setSeekBarPadding_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_SetSeekBarPadding_F);
			return cb_setSeekBarPadding_F;
		}

		static void n_SetSeekBarPadding_F (IntPtr jnienv, IntPtr native__this, float padding)
		{
			global::Com.Renveto.Widget.RENVETODiyArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSeekBarPadding (padding);
		}
#pragma warning restore 0169

		static Delegate cb_setThumbImgBtnImg_Landroid_graphics_Bitmap_;
#pragma warning disable 0169
		static Delegate GetSetThumbImgBtnImg_Landroid_graphics_Bitmap_Handler ()
		{
			if (cb_setThumbImgBtnImg_Landroid_graphics_Bitmap_ == null)
				cb_setThumbImgBtnImg_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetThumbImgBtnImg_Landroid_graphics_Bitmap_);
			return cb_setThumbImgBtnImg_Landroid_graphics_Bitmap_;
		}

		/// <summary>
		/// A null Java bitmap reaches SetThumbImgBtnImg as null.
		/// </summary>
		static void n_SetThumbImgBtnImg_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_thumbImgBtn)
		{
			global::Com.Renveto.Widget.RENVETODiyArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Bitmap thumbImgBtn = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_thumbImgBtn, JniHandleOwnership.DoNotTransfer);
			__this.SetThumbImgBtnImg (thumbImgBtn);
		}
#pragma warning restore 0169

		static Delegate cb_setThumbImgBtnShow_Z;
#pragma warning disable 0169
		static Delegate GetSetThumbImgBtnShow_ZHandler ()
		{
			if (cb_setThumbImgBtnShow_Z == null)
				cb_setThumbImgBtnShow_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetThumbImgBtnShow_Z);
			return cb_setThumbImgBtnShow_Z;
		}

		static void n_SetThumbImgBtnShow_Z (IntPtr jnienv, IntPtr native__this, bool imgButtonShow)
		{
			global::Com.Renveto.Widget.RENVETODiyArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetThumbImgBtnShow (imgButtonShow);
		}
#pragma warning restore 0169

		static Delegate cb_setThumbImgBtnWidth_I;
#pragma warning disable 0169
		static Delegate GetSetThumbImgBtnWidth_IHandler ()
		{
			if (cb_setThumbImgBtnWidth_I == null)
				cb_setThumbImgBtnWidth_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetThumbImgBtnWidth_I);
			return cb_setThumbImgBtnWidth_I;
		}

		static void n_SetThumbImgBtnWidth_I (IntPtr jnienv, IntPtr native__this, int mWidth)
		{
			global::Com.Renveto.Widget.RENVETODiyArcSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetThumbImgBtnWidth (mWidth);
		}
#pragma warning restore 0169

		/// <summary>
		/// Peer-member table for the Java class. It resolves the class once and caches the method
		/// and constructor IDs found by the "name.signature" keys used throughout this class. Each
		/// key must match the Java method exactly, or the lookup fails at call time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/RENVETODiyArcSeekBar", typeof (RENVETODiyArcSeekBar));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and managed type these bindings
		/// were declared for, and the base object uses them in its dispatch and type checks.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// JNI handle of the Java class, shared by all instances. Inside the nested invoker, an
		/// instance field with the same name hides this property.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists. transfer tells whether
		/// this peer takes over the given reference.
		/// </summary>
		protected RENVETODiyArcSeekBar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Builds a Java instance through the (Context) constructor. Because the base call passes
		/// IntPtr.Zero, no Java object exists yet when this body starts.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe RENVETODiyArcSeekBar (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when Java itself created the object and is now
			// constructing its managed peer. In that case the body must not create another Java
			// instance.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The arguments live on the stack only for the JNI call; a null context is sent as
				// a Java null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// GetType() is passed instead of this class so that a managed subclass gets its
				// own Java wrapper class instantiated, which lets Java reach its overrides.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
				// The peer takes over the new local reference. SetHandle comes before
				// FinishCreateInstance so the peer is registered before construction completes
				// with the same signature and arguments.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			} finally {
                // Keeps context reachable until the JNI work is done, so its Java handle is not
                // released by finalization while it is still in use.
                GC.KeepAlive(context);
			}
		}

		/// <summary>
		/// Same creation sequence with the (Context, AttributeSet) signature, the one Android
		/// layout inflation uses. Both arguments are kept alive until the end.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe RENVETODiyArcSeekBar (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", this, __args);
			} finally {
                GC.KeepAlive(context);
                GC.KeepAlive(attrs);
			}
		}

		/// <summary>
		/// Three-argument form that also passes defStyleAttr; as a primitive, it needs no
		/// KeepAlive.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
		public unsafe RENVETODiyArcSeekBar (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs, int defStyleAttr) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
				__args [2] = new JniArgumentValue (defStyleAttr);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", this, __args);
			} finally {
                GC.KeepAlive(context);
                GC.KeepAlive(attrs);
			}
		}

		/// <summary>
		/// Read-only, since only getColor is bound.
		/// </summary>
		public virtual unsafe int Color {
			[Register ("getColor", "()I", "GetGetColorHandler")]
			get {
				const string __id = "getColor.()I";
				// InvokeVirtualInt32Method calls getColor virtually when this object is exactly
				// this type, and non-virtually for a managed subclass. An override that calls base
				// therefore reaches the Java code instead of recursing.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		/// <summary>
		/// Maps to getProgress and setProgress. Through the handlers named in the Register
		/// attributes, a subclass override of this property is also called when Java code calls
		/// either method.
		/// </summary>
		public virtual unsafe int Progress {
			[Register ("getProgress", "()I", "GetGetProgressHandler")]
			get {
				const string __id = "getProgress.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
			[Register ("setProgress", "(I)V", "GetSetProgress_IHandler")]
			set {
				const string __id = "setProgress.(I)V";
				// The new value is packed as the single int argument of setProgress.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Passes a bitmap and a target width and height to Java's resizeImage, then wraps the
		/// returned Bitmap.
		/// </summary>
		[Register ("resizeImage", "(Landroid/graphics/Bitmap;FF)Landroid/graphics/Bitmap;", "GetResizeImage_Landroid_graphics_Bitmap_FFHandler")]
		public virtual unsafe global::Android.Graphics.Bitmap ResizeImage (global::Android.Graphics.Bitmap bitmap, float width, float height)
		{
			const string __id = "resizeImage.(Landroid/graphics/Bitmap;FF)Landroid/graphics/Bitmap;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null bitmap is sent as a Java null; the Java method decides what happens then.
				__args [0] = new JniArgumentValue ((bitmap == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bitmap).Handle);
				__args [1] = new JniArgumentValue (width);
				__args [2] = new JniArgumentValue (height);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef lets the wrapper take over the local reference Java returned; a
				// zero handle yields null.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the argument alive until Java has finished with its handle.
				GC.KeepAlive (bitmap);
			}
		}

		/// <summary>
		/// Despite the plural parameter name, this passes a single int to setArcColor.
		/// </summary>
		[Register ("setArcColor", "(I)V", "GetSetArcColor_IHandler")]
		public virtual unsafe void SetArcColor (int colors)
		{
			const string __id = "setArcColor.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (colors);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Arrays cross JNI as copies, so the managed array and the Java array must be synchronized
		/// by hand.
		/// </summary>
		[Register ("setArcColors", "([I)V", "GetSetArcColors_arrayIHandler")]
		public virtual unsafe void SetArcColors (int[] colors)
		{
			const string __id = "setArcColors.([I)V";
			// A Java int[] is created from the managed array for the duration of the call.
			var native_colors = JNIEnv.NewArray (colors);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_colors);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// After the call, any change Java made to the array is copied back into colors,
				// and the temporary Java array is released. When colors is null, neither step
				// runs.
				if (colors != null) {
					JNIEnv.CopyArray (native_colors, colors);
					JNIEnv.DeleteLocalRef (native_colors);
				}
                GC.KeepAlive(colors);
			}
		}

		[Register ("setArcWidth", "(I)V", "GetSetArcWidth_IHandler")]
		public virtual unsafe void SetArcWidth (int arcWidth)
		{
			const string __id = "setArcWidth.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (arcWidth);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		[Register ("setIsClickable", "(Z)V", "GetSetIsClickable_ZHandler")]
		public virtual unsafe void SetIsClickable (bool isClickable)
		{
			const string __id = "setIsClickable.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (isClickable);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Forwards max unchanged. Any checking against the value given to SetMinValue happens on
		/// the Java side, if it happens at all.
		/// </summary>
		[Register ("setMaxValue", "(I)V", "GetSetMaxValue_IHandler")]
		public virtual unsafe void SetMaxValue (int max)
		{
			const string __id = "setMaxValue.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (max);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		[Register ("setMinValue", "(I)V", "GetSetMinValue_IHandler")]
		public virtual unsafe void SetMinValue (int min)
		{
			const string __id = "setMinValue.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (min);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		[Register ("setOffline", "(Z)V", "GetSetOffline_ZHandler")]
		public virtual unsafe void SetOffline (bool offline)
		{
			const string __id = "setOffline.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (offline);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// The three events below register their shared implementor through this same setter.
		/// </summary>
		[Register ("setOnProgressChangeListener", "(Lcom/renveto/widget/RENVETODiyArcSeekBar$OnProgressChangeListener;)V", "GetSetOnProgressChangeListener_Lcom_renveto_widget_RENVETODiyArcSeekBar_OnProgressChangeListener_Handler")]
		public virtual unsafe void SetOnProgressChangeListener (global::Com.Renveto.Widget.RENVETODiyArcSeekBar.IOnProgressChangeListener onProgressChangeListener)
		{
			const string __id = "setOnProgressChangeListener.(Lcom/renveto/widget/RENVETODiyArcSeekBar$OnProgressChangeListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener is sent as a Java null, which is how the events unregister.
				__args [0] = new JniArgumentValue ((onProgressChangeListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onProgressChangeListener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
                GC.KeepAlive(onProgressChangeListener);
			}
		}

		/// <summary>
		/// The float is passed through as is; its unit and range are defined by the Java method.
		/// </summary>
		[Register ("setOpenAngle", "(F)V", "GetSetOpenAngle_FHandler")]
		public virtual unsafe void SetOpenAngle (float openAngle)
		{
			const string __id = "setOpenAngle.(F)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (openAngle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		[Register ("setProgressBarColor", "(I)V", "GetSetProgressBarColor_IHandler")]
		public virtual unsafe void SetProgressBarColor (int colors)
		{
			const string __id = "setProgressBarColor.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (colors);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		[Register ("setProgressBarColors", "([I)V", "GetSetProgressBarColors_arrayIHandler")]
		public virtual unsafe void SetProgressBarColors (int[] colors)
		{
			const string __id = "setProgressBarColors.([I)V";
			var native_colors = JNIEnv.NewArray (colors);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_colors);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				if (colors != null) {
					JNIEnv.CopyArray (native_colors, colors);
					JNIEnv.DeleteLocalRef (native_colors);
				}
                GC.KeepAlive(colors);
			}
		}

		[Register ("setProgressBarOfflineColors", "(I)V", "GetSetProgressBarOfflineColors_IHandler")]
		public virtual unsafe void SetProgressBarOfflineColors (int colors)
		{
			const string __id = "setProgressBarOfflineColors.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (colors);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Forwards padding unchanged as a float.
		/// </summary>
		[Register ("setSeekBarPadding", "(F)V", "GetSetSeekBarPadding_FHandler")]
		public virtual unsafe void SetSeekBarPadding (float padding)
		{
			const string __id = "setSeekBarPadding.(F)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (padding);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		[Register ("setThumbImgBtnImg", "(Landroid/graphics/Bitmap;)V", "GetSetThumbImgBtnImg_Landroid_graphics_Bitmap_Handler")]
		public virtual unsafe void SetThumbImgBtnImg (global::Android.Graphics.Bitmap thumbImgBtn)
		{
			const string __id = "setThumbImgBtnImg.(Landroid/graphics/Bitmap;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((thumbImgBtn == null) ? IntPtr.Zero : ((global::Java.Lang.Object) thumbImgBtn).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
                GC.KeepAlive(thumbImgBtn);
			}
		}

		[Register ("setThumbImgBtnShow", "(Z)V", "GetSetThumbImgBtnShow_ZHandler")]
		public virtual unsafe void SetThumbImgBtnShow (bool imgButtonShow)
		{
			const string __id = "setThumbImgBtnShow.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (imgButtonShow);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		[Register ("setThumbImgBtnWidth", "(I)V", "GetSetThumbImgBtnWidth_IHandler")]
		public virtual unsafe void SetThumbImgBtnWidth (int mWidth)
		{
			const string __id = "setThumbImgBtnWidth.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (mWidth);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// ProgressChanged, StartTrackingTouch and StopTrackingTouch share one implementor held in
		/// weak_implementor_SetOnProgressChangeListener. Subscribing to any of them registers a
		/// single Java listener.
		/// </summary>
		public event EventHandler<ProgressChangedEventArgs> ProgressChanged {
			add {
				// If no live implementor is held, a new one is made by
				// __CreateIOnProgressChangeListenerImplementor and passed to
				// SetOnProgressChangeListener. The handler is then added to its
				// OnProgressChangedHandler field.
				EventHelper.AddEventHandler<IOnProgressChangeListener, IOnProgressChangeListenerImplementor>(
						ref weak_implementor_SetOnProgressChangeListener,
						__CreateIOnProgressChangeListenerImplementor,
						SetOnProgressChangeListener,
						__h => __h.OnProgressChangedHandler += value);
			}
			remove {
				// The handler is removed first. Only when __IsEmpty reports all three handler
				// fields null is the listener cleared with SetOnProgressChangeListener(null).
				// Removing a ProgressChanged handler therefore leaves the listener in place while
				// StartTrackingTouch or StopTrackingTouch still have handlers.
				EventHelper.RemoveEventHandler<IOnProgressChangeListener, IOnProgressChangeListenerImplementor>(
						ref weak_implementor_SetOnProgressChangeListener,
						IOnProgressChangeListenerImplementor.__IsEmpty,
						__v => SetOnProgressChangeListener (null),
						__h => __h.OnProgressChangedHandler -= value);
			}
		}

		/// <summary>
		/// Same shared-implementor pattern, but it adds to and removes from
		/// OnStartTrackingTouchHandler.
		/// </summary>
		public event EventHandler<StartTrackingTouchEventArgs> StartTrackingTouch {
			add {
				EventHelper.AddEventHandler<IOnProgressChangeListener, IOnProgressChangeListenerImplementor>(
						ref weak_implementor_SetOnProgressChangeListener,
						__CreateIOnProgressChangeListenerImplementor,
						SetOnProgressChangeListener,
						__h => __h.OnStartTrackingTouchHandler += value);
			}
			remove {
				EventHelper.RemoveEventHandler<IOnProgressChangeListener, IOnProgressChangeListenerImplementor>(
						ref weak_implementor_SetOnProgressChangeListener,
						IOnProgressChangeListenerImplementor.__IsEmpty,
						__v => SetOnProgressChangeListener (null),
						__h => __h.OnStartTrackingTouchHandler -= value);
			}
		}

		/// <summary>
		/// Same shared-implementor pattern, but it adds to and removes from
		/// OnStopTrackingTouchHandler.
		/// </summary>
		public event EventHandler<StopTrackingTouchEventArgs> StopTrackingTouch {
			add {
				EventHelper.AddEventHandler<IOnProgressChangeListener, IOnProgressChangeListenerImplementor>(
						ref weak_implementor_SetOnProgressChangeListener,
						__CreateIOnProgressChangeListenerImplementor,
						SetOnProgressChangeListener,
						__h => __h.OnStopTrackingTouchHandler += value);
			}
			remove {
				EventHelper.RemoveEventHandler<IOnProgressChangeListener, IOnProgressChangeListenerImplementor>(
						ref weak_implementor_SetOnProgressChangeListener,
						IOnProgressChangeListenerImplementor.__IsEmpty,
						__v => SetOnProgressChangeListener (null),
						__h => __h.OnStopTrackingTouchHandler -= value);
			}
		}

		/// <summary>
		/// Weak, so the view does not keep the implementor alive itself. Once the target is gone,
		/// the next subscription creates and registers a fresh one.
		/// </summary>
		global::System.WeakReference weak_implementor_SetOnProgressChangeListener;

		/// <summary>
		/// The view itself becomes the sender passed to every event handler.
		/// </summary>
		global::Com.Renveto.Widget.RENVETODiyArcSeekBar.IOnProgressChangeListenerImplementor __CreateIOnProgressChangeListenerImplementor ()
		{
			return new global::Com.Renveto.Widget.RENVETODiyArcSeekBar.IOnProgressChangeListenerImplementor (this);
		}

		/// <summary>
		/// Wraps a Java object that implements OnProgressChangeListener but has no managed peer,
		/// and forwards each interface call to it through JNI.
		/// </summary>
		[global::Android.Runtime.Register ("com/renveto/widget/RENVETODiyArcSeekBar$OnProgressChangeListener", DoNotGenerateAcw=true)]
		internal class IOnProgressChangeListenerInvoker : global::Java.Lang.Object, global::Com.Renveto.Widget.RENVETODiyArcSeekBar.IOnProgressChangeListener {

			/// <summary>
			/// Peer-member table keyed on the listener interface. Here it supplies only
			/// java_class_ref, which Validate uses.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/RENVETODiyArcSeekBar$OnProgressChangeListener", typeof (global::Com.Renveto.Widget.RENVETODiyArcSeekBar.IOnProgressChangeListenerInvoker));

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Returns the per-instance class_ref, the concrete Java class of the wrapped object,
			/// not the outer view's static class_ref.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped object's class, created in the constructor and
			/// released in Dispose. The method IDs below are looked up on it.
			/// </summary>
			IntPtr class_ref;

			public static global::Com.Renveto.Widget.RENVETODiyArcSeekBar.IOnProgressChangeListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar.IOnProgressChangeListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor stores the handle. An object that is not an
			/// instance of the listener interface is rejected with an InvalidCastException that
			/// names its actual class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.renveto.widget.RENVETODiyArcSeekBar.OnProgressChangeListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference and zeroes the field, so a repeated Dispose does
			/// not delete it a second time.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IOnProgressChangeListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference. It is promoted to a global one so it
				// stays valid beyond the current JNI frame, and then the local one is deleted.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_onProgressChanged_Lcom_renveto_widget_RENVETODiyArcSeekBar_IZ;
#pragma warning disable 0169
			static Delegate GetOnProgressChanged_Lcom_renveto_widget_RENVETODiyArcSeekBar_IZHandler ()
			{
				if (cb_onProgressChanged_Lcom_renveto_widget_RENVETODiyArcSeekBar_IZ == null)
					cb_onProgressChanged_Lcom_renveto_widget_RENVETODiyArcSeekBar_IZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIZ_V) n_OnProgressChanged_Lcom_renveto_widget_RENVETODiyArcSeekBar_IZ);
				return cb_onProgressChanged_Lcom_renveto_widget_RENVETODiyArcSeekBar_IZ;
			}

			/// <summary>
			/// Java-to-managed path for onProgressChanged, reached when Java calls a listener that
			/// has a managed implementation. It resolves the listener and the view argument as
			/// borrowed handles and forwards p1 and p2 unchanged.
			/// </summary>
			static void n_OnProgressChanged_Lcom_renveto_widget_RENVETODiyArcSeekBar_IZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, bool p2)
			{
				global::Com.Renveto.Widget.RENVETODiyArcSeekBar.IOnProgressChangeListener __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar.IOnProgressChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Renveto.Widget.RENVETODiyArcSeekBar p0 = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnProgressChanged (p0, p1, p2);
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached per invoker instance on the first call, because it is looked up on that
			/// instance's class_ref.
			/// </summary>
			IntPtr id_onProgressChanged_Lcom_renveto_widget_RENVETODiyArcSeekBar_IZ;
			public unsafe void OnProgressChanged (global::Com.Renveto.Widget.RENVETODiyArcSeekBar p0, int p1, bool p2)
			{
				if (id_onProgressChanged_Lcom_renveto_widget_RENVETODiyArcSeekBar_IZ == IntPtr.Zero)
					id_onProgressChanged_Lcom_renveto_widget_RENVETODiyArcSeekBar_IZ = JNIEnv.GetMethodID (class_ref, "onProgressChanged", "(Lcom/renveto/widget/RENVETODiyArcSeekBar;IZ)V");
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				// Calls onProgressChanged virtually on the wrapped Java object with the three
				// packed values; a null view becomes a Java null.
				JNIEnv.CallVoidMethod  (Handle, id_onProgressChanged_Lcom_renveto_widget_RENVETODiyArcSeekBar_IZ, __args);
			}

			static Delegate cb_onStartTrackingTouch_Lcom_renveto_widget_RENVETODiyArcSeekBar_;
#pragma warning disable 0169
			static Delegate GetOnStartTrackingTouch_Lcom_renveto_widget_RENVETODiyArcSeekBar_Handler ()
			{
				if (cb_onStartTrackingTouch_Lcom_renveto_widget_RENVETODiyArcSeekBar_ == null)
					cb_onStartTrackingTouch_Lcom_renveto_widget_RENVETODiyArcSeekBar_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnStartTrackingTouch_Lcom_renveto_widget_RENVETODiyArcSeekBar_);
				return cb_onStartTrackingTouch_Lcom_renveto_widget_RENVETODiyArcSeekBar_;
			}

			/// <summary>
			/// Same resolve-and-forward path as
			/// n_OnProgressChanged_Lcom_renveto_widget_RENVETODiyArcSeekBar_IZ, with the view as
			/// the only argument.
			/// </summary>
			static void n_OnStartTrackingTouch_Lcom_renveto_widget_RENVETODiyArcSeekBar_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Renveto.Widget.RENVETODiyArcSeekBar.IOnProgressChangeListener __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar.IOnProgressChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Renveto.Widget.RENVETODiyArcSeekBar p0 = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnStartTrackingTouch (p0);
			}
#pragma warning restore 0169

			IntPtr id_onStartTrackingTouch_Lcom_renveto_widget_RENVETODiyArcSeekBar_;
			/// <summary>
			/// Same lazy method-ID lookup and virtual JNI call as OnProgressChanged, with one
			/// argument.
			/// </summary>
			public unsafe void OnStartTrackingTouch (global::Com.Renveto.Widget.RENVETODiyArcSeekBar p0)
			{
				if (id_onStartTrackingTouch_Lcom_renveto_widget_RENVETODiyArcSeekBar_ == IntPtr.Zero)
					id_onStartTrackingTouch_Lcom_renveto_widget_RENVETODiyArcSeekBar_ = JNIEnv.GetMethodID (class_ref, "onStartTrackingTouch", "(Lcom/renveto/widget/RENVETODiyArcSeekBar;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JNIEnv.CallVoidMethod  (Handle, id_onStartTrackingTouch_Lcom_renveto_widget_RENVETODiyArcSeekBar_, __args);
			}

			static Delegate cb_onStopTrackingTouch_Lcom_renveto_widget_RENVETODiyArcSeekBar_;
#pragma warning disable 0169
			static Delegate GetOnStopTrackingTouch_Lcom_renveto_widget_RENVETODiyArcSeekBar_Handler ()
			{
				if (cb_onStopTrackingTouch_Lcom_renveto_widget_RENVETODiyArcSeekBar_ == null)
					cb_onStopTrackingTouch_Lcom_renveto_widget_RENVETODiyArcSeekBar_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnStopTrackingTouch_Lcom_renveto_widget_RENVETODiyArcSeekBar_);
				return cb_onStopTrackingTouch_Lcom_renveto_widget_RENVETODiyArcSeekBar_;
			}

			static void n_OnStopTrackingTouch_Lcom_renveto_widget_RENVETODiyArcSeekBar_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Renveto.Widget.RENVETODiyArcSeekBar.IOnProgressChangeListener __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar.IOnProgressChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Renveto.Widget.RENVETODiyArcSeekBar p0 = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.RENVETODiyArcSeekBar> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnStopTrackingTouch (p0);
			}
#pragma warning restore 0169

			IntPtr id_onStopTrackingTouch_Lcom_renveto_widget_RENVETODiyArcSeekBar_;
			/// <summary>
			/// Mirror of OnStartTrackingTouch for onStopTrackingTouch, with its own cached method
			/// ID.
			/// </summary>
			public unsafe void OnStopTrackingTouch (global::Com.Renveto.Widget.RENVETODiyArcSeekBar p0)
			{
				if (id_onStopTrackingTouch_Lcom_renveto_widget_RENVETODiyArcSeekBar_ == IntPtr.Zero)
					id_onStopTrackingTouch_Lcom_renveto_widget_RENVETODiyArcSeekBar_ = JNIEnv.GetMethodID (class_ref, "onStopTrackingTouch", "(Lcom/renveto/widget/RENVETODiyArcSeekBar;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JNIEnv.CallVoidMethod  (Handle, id_onStopTrackingTouch_Lcom_renveto_widget_RENVETODiyArcSeekBar_, __args);
			}

		}

		/// <summary>
		/// The third Register argument names the invoker type, which the runtime uses whenever a
		/// Java object of this interface needs a managed form.
		/// </summary>
		[global::Android.Runtime.Register ("com/renveto/widget/RENVETODiyArcSeekBar$OnProgressChangeListener", "", "Com.Renveto.Widget.RENVETODiyArcSeekBar/IOnProgressChangeListenerInvoker")]
		public interface IOnProgressChangeListener : IJavaObject {

			/// <summary>
			/// The handler string points at the invoker's Get...Handler method, which lets Java
			/// reach a managed implementation of this method.
			/// </summary>
			[Register ("onProgressChanged", "(Lcom/renveto/widget/RENVETODiyArcSeekBar;IZ)V", "GetOnProgressChanged_Lcom_renveto_widget_RENVETODiyArcSeekBar_IZHandler:Com.Renveto.Widget.RENVETODiyArcSeekBar/IOnProgressChangeListenerInvoker, Shared.Droid.QualaZo")]
			void OnProgressChanged (global::Com.Renveto.Widget.RENVETODiyArcSeekBar p0, int p1, bool p2);

			[Register ("onStartTrackingTouch", "(Lcom/renveto/widget/RENVETODiyArcSeekBar;)V", "GetOnStartTrackingTouch_Lcom_renveto_widget_RENVETODiyArcSeekBar_Handler:Com.Renveto.Widget.RENVETODiyArcSeekBar/IOnProgressChangeListenerInvoker, Shared.Droid.QualaZo")]
			void OnStartTrackingTouch (global::Com.Renveto.Widget.RENVETODiyArcSeekBar p0);

			[Register ("onStopTrackingTouch", "(Lcom/renveto/widget/RENVETODiyArcSeekBar;)V", "GetOnStopTrackingTouch_Lcom_renveto_widget_RENVETODiyArcSeekBar_Handler:Com.Renveto.Widget.RENVETODiyArcSeekBar/IOnProgressChangeListenerInvoker, Shared.Droid.QualaZo")]
			void OnStopTrackingTouch (global::Com.Renveto.Widget.RENVETODiyArcSeekBar p0);

		}

		/// <summary>
		/// Java-side peer for the listener the events register; each callback raises the matching
		/// handler field with the stored sender.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/renveto/widget/RENVETODiyArcSeekBar_OnProgressChangeListenerImplementor")]
		internal sealed class IOnProgressChangeListenerImplementor : global::Java.Lang.Object, IOnProgressChangeListener {
			object sender;

			/// <summary>
			/// The base call creates the Java object with its no-argument constructor before the
			/// body runs; the body completes construction and stores the sender.
			/// </summary>
			public IOnProgressChangeListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/renveto/widget/RENVETODiyArcSeekBar_OnProgressChangeListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			public void OnProgressChanged (global::Com.Renveto.Widget.RENVETODiyArcSeekBar p0, int p1, bool p2)
			{
				// The field is copied to a local first, so a handler removed between the null
				// check and the call cannot leave a null delegate to invoke.
				var __h = OnProgressChangedHandler;
				if (__h != null)
					__h (sender, new ProgressChangedEventArgs (p0, p1, p2));
			}

			public EventHandler<ProgressChangedEventArgs> OnProgressChangedHandler;

			public void OnStartTrackingTouch (global::Com.Renveto.Widget.RENVETODiyArcSeekBar p0)
			{
				// Same copy-then-check step as OnProgressChanged.
				var __h = OnStartTrackingTouchHandler;
				if (__h != null)
					__h (sender, new StartTrackingTouchEventArgs (p0));
			}

			public EventHandler<StartTrackingTouchEventArgs> OnStartTrackingTouchHandler;

			public void OnStopTrackingTouch (global::Com.Renveto.Widget.RENVETODiyArcSeekBar p0)
			{
				// Same copy-then-check step as OnProgressChanged.
				var __h = OnStopTrackingTouchHandler;
				if (__h != null)
					__h (sender, new StopTrackingTouchEventArgs (p0));
			}

			public EventHandler<StopTrackingTouchEventArgs> OnStopTrackingTouchHandler;
			/// <summary>
			/// True only when all three handler fields are null; the events' remove accessors use
			/// it to decide when to clear the Java listener.
			/// </summary>
			internal static bool __IsEmpty (IOnProgressChangeListenerImplementor value)
			{
				return value.OnProgressChangedHandler == null && value.OnStartTrackingTouchHandler == null && value.OnStopTrackingTouchHandler == null;
			}
		}

		/// <summary>
		/// Carries the three onProgressChanged arguments in order as P0, P1 and P2. It exposes only
		/// getters, so the values are fixed once constructed.
		/// </summary>
		public class ProgressChangedEventArgs : global::System.EventArgs {

			public ProgressChangedEventArgs (global::Com.Renveto.Widget.RENVETODiyArcSeekBar p0, int p1, bool p2)
			{
				this.p0 = p0;
				this.p1 = p1;
				this.p2 = p2;
			}

			global::Com.Renveto.Widget.RENVETODiyArcSeekBar p0;
			public global::Com.Renveto.Widget.RENVETODiyArcSeekBar P0 {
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
		/// Carries the view passed to onStartTrackingTouch as P0.
		/// </summary>
		public class StartTrackingTouchEventArgs : global::System.EventArgs {

			public StartTrackingTouchEventArgs (global::Com.Renveto.Widget.RENVETODiyArcSeekBar p0)
			{
				this.p0 = p0;
			}

			global::Com.Renveto.Widget.RENVETODiyArcSeekBar p0;
			public global::Com.Renveto.Widget.RENVETODiyArcSeekBar P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Carries the view passed to onStopTrackingTouch as P0.
		/// </summary>
		public class StopTrackingTouchEventArgs : global::System.EventArgs {

			public StopTrackingTouchEventArgs (global::Com.Renveto.Widget.RENVETODiyArcSeekBar p0)
			{
				this.p0 = p0;
			}

			global::Com.Renveto.Widget.RENVETODiyArcSeekBar p0;
			public global::Com.Renveto.Widget.RENVETODiyArcSeekBar P0 {
				get { return p0; }
			}
		}
	}
}
