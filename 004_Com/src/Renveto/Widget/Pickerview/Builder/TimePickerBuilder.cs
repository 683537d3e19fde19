/*
 * Exposes a Java time-picker builder to C# through JNI. Each public method packs its arguments
 * into a stack-allocated JNI argument array and calls the Java method of the same name, found by
 * name and signature through the shared _members table. It then wraps the returned Java reference
 * as a managed object: every method except Build returns a builder wrapper so calls can be
 * chained, and Build returns the picker view. Each public method also has a cached delegate getter
 * and an n_ method, which let Java calls on a managed subclass reach the C# override. One of the
 * two constructors must run before any method, because every call needs the Java handle it sets.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renveto.Widget.Pickerview.Builder
{
    /// <summary>
    /// DoNotGenerateAcw = true marks the Java class as already existing, so no Java wrapper class
    /// is produced for this type. The string is the JNI class name the runtime uses to find that
    /// class.
    /// </summary>
    [Register("com/renveto/widget/pickerview/builder/TimePickerBuilder", DoNotGenerateAcw = true)]
    public class TimePickerBuilder : Java.Lang.Object
    {
        /// <summary>
        /// Shared by every instance. It resolves the Java class once and caches method IDs keyed by
        /// the "name.signature" strings passed to the invoke calls below. A signature string that
        /// does not match the Java method therefore fails when it is first called, not earlier.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/renveto/widget/pickerview/builder/TimePickerBuilder", typeof(TimePickerBuilder));

        /// <summary>
        /// Each cb_ field holds the delegate for one Java method. It is created on the first
        /// request from its Get...Handler method and reused afterwards. That handler's name is the
        /// third argument of the method's Register attribute, which the runtime reads when
        /// registering native methods for a managed subclass. The fields start null and are only
        /// ever assigned, never cleared.
        /// </summary>
        private static Delegate cb_addOnCancelClickListener_Landroid_view_View_OnClickListener_;
        private static Delegate cb_build;
        private static Delegate cb_isCenterLabel_Z;
        private static Delegate cb_isCyclic_Z;
        private static Delegate cb_isDialog_Z;
        private static Delegate cb_setBackgroundId_I;
        private static Delegate cb_setBgColor_I;
        private static Delegate cb_setCancelColor_I;
        private static Delegate cb_setCancelText_Ljava_lang_String_;
        private static Delegate cb_setContentTextSize_I;
        private static Delegate cb_setDate_Ljava_util_Calendar_;
        private static Delegate cb_setDecorView_Landroid_view_ViewGroup_;
        private static Delegate cb_setDividerColor_I;
        private static Delegate cb_setDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_;
        private static Delegate cb_setGravity_I;
        private static Delegate cb_setLabel_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
        private static Delegate cb_setLayoutRes_ILcom_renveto_widget_pickerview_listener_CustomListener_;
        private static Delegate cb_setLineSpacingMultiplier_F;
        private static Delegate cb_setLunarCalendar_Z;
        private static Delegate cb_setOutSideCancelable_Z;
        private static Delegate cb_setOutSideColor_I;
        private static Delegate cb_setRangDate_Ljava_util_Calendar_Ljava_util_Calendar_;
        private static Delegate cb_setSubCalSize_I;
        private static Delegate cb_setSubmitColor_I;
        private static Delegate cb_setSubmitText_Ljava_lang_String_;
        private static Delegate cb_setTextColorCenter_I;
        private static Delegate cb_setTextColorOut_I;
        private static Delegate cb_setTextXOffset_IIIIII;
        private static Delegate cb_setTimeSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnTimeSelectChangeListener_;
        private static Delegate cb_setTitleBgColor_I;
        private static Delegate cb_setTitleColor_I;
        private static Delegate cb_setTitleSize_I;
        private static Delegate cb_setTitleText_Ljava_lang_String_;
        private static Delegate cb_setType_arrayZ;

        /// <summary>
        /// Raw JNI handle of the Java class, read from _members so it is the same class reference
        /// used for method calls.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Together with ThresholdType, this gives the runtime the class that this binding
        /// declares, so it can tell an instance of exactly this type from one of a managed
        /// subclass.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used by the runtime to wrap a Java object that already exists, such as one returned from
        /// a Java method. transfer says whether the wrapper takes over the given reference and
        /// later releases it.
        /// </summary>
        protected TimePickerBuilder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The signature describes the Java constructor: a Context and an OnTimeSelectListener in,
        /// and void (V) out.
        /// </summary>
        [Register(".ctor", "(Landroid/content/Context;Lcom/renveto/widget/pickerview/listener/OnTimeSelectListener;)V", "")]
        public unsafe TimePickerBuilder(Android.Content.Context context, Com.Renveto.Widget.Pickerview.Listener.IOnTimeSelectListener listener)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "(Landroid/content/Context;Lcom/renveto/widget/pickerview/listener/OnTimeSelectListener;)V";
            // A non-zero handle means the Java object was created first and this managed peer is
            // being attached to it. Creating a second Java object here would leave two Java
            // objects behind one wrapper.
            if (Handle != IntPtr.Zero)
                return;
            try
            {
                // Two slots, one per constructor argument, in Java parameter order. The stack
                // memory is reclaimed when the constructor returns, so it needs no cleanup.
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                // A null context is sent to Java as a null reference (zero handle) and is not
                // rejected on the C# side.
                args[0] = new JniArgumentValue(context == null ? IntPtr.Zero : context.Handle);
                // The listener is typed as an interface, so it is cast to Java.Lang.Object to
                // reach its handle. An implementation that does not derive from Java.Lang.Object
                // makes this cast throw InvalidCastException.
                args[1] = new JniArgumentValue(listener == null ? IntPtr.Zero : ((Java.Lang.Object)listener).Handle);
                // Passing GetType() rather than the fixed binding type lets a managed subclass
                // create an instance of its own Java class. This step only allocates the Java
                // object and returns a local reference to it.
                JniObjectReference instance = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
                // The handle is bound before the Java constructor runs, so Java callbacks fired
                // during construction can already find this managed object. TransferLocalRef hands
                // the local reference to the wrapper, which keeps its own global reference in its
                // place.
                SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                // Runs the Java constructor, with the same argument array, on the object already
                // bound to this wrapper.
                _members.InstanceMethods.FinishCreateInstance(signature, this, args);
            }
            finally
            {
                // Only the raw handles of context and listener were stored in the argument array.
                // Without KeepAlive, the garbage collector could finalize either wrapper,
                // releasing its Java reference, while the JNI call still uses the handle.
                GC.KeepAlive(context);
                GC.KeepAlive(listener);
            }
        }

        /// <summary>
        /// Maps the Java this of an incoming native call back to its managed wrapper. DoNotTransfer
        /// is used because that reference belongs to the JNI call frame, which frees it when the
        /// native method returns.
        /// </summary>
        private static TimePickerBuilder GetThis(IntPtr jnienv, IntPtr native__this)
        {
            return Java.Lang.Object.GetObject<TimePickerBuilder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        }

        /// <summary>
        /// Turns a local reference returned by Java into a builder wrapper and takes ownership of
        /// it, so the reference is released here instead of piling up in the current JNI frame. A
        /// zero handle, meaning Java returned null, yields null. A Java object that already has a
        /// managed peer yields that existing peer rather than a new wrapper.
        /// </summary>
        private static TimePickerBuilder ToBuilder(JniObjectReference reference)
        {
            return Java.Lang.Object.GetObject<TimePickerBuilder>(reference.Handle, JniHandleOwnership.TransferLocalRef);
        }

        // addOnCancelClickListener

        private static Delegate GetAddOnCancelClickListener_Landroid_view_View_OnClickListener_Handler()
        {
            // The check is not locked, so two threads can race here. Each then builds an
            // equivalent delegate around the same n_ method, and the last store wins.
            // CreateDelegate wraps the n_ method so that managed exceptions are handled at the JNI
            // boundary instead of unwinding through Java frames.
            if (cb_addOnCancelClickListener_Landroid_view_View_OnClickListener_ == null)
                cb_addOnCancelClickListener_Landroid_view_View_OnClickListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_AddOnCancelClickListener_Landroid_view_View_OnClickListener_));
            return cb_addOnCancelClickListener_Landroid_view_View_OnClickListener_;
        }

        /// <summary>
        /// Entry point Java uses for addOnCancelClickListener on a managed subclass. It resolves
        /// both the builder and the listener from raw handles, calls the C# method (which may be an
        /// override), and converts the result back into a handle for Java.
        /// </summary>
        private static IntPtr n_AddOnCancelClickListener_Landroid_view_View_OnClickListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_cancelListener)
        {
            var builder = GetThis(jnienv, native__this);
            // DoNotTransfer because the listener reference is owned by the calling Java frame. If
            // the listener was created in C#, its existing managed peer is returned here.
            var cancelListener = Java.Lang.Object.GetObject<Android.Views.View.IOnClickListener>(native_cancelListener, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle makes a fresh local reference, so the Java caller gets a reference
            // valid in its own frame regardless of the managed wrapper's lifetime. A null result
            // becomes a zero handle.
            return JNIEnv.ToLocalJniHandle(builder.AddOnCancelClickListener(cancelListener));
        }

        /// <summary>
        /// The second Register argument must exactly match the Java method: one
        /// View$OnClickListener parameter and a TimePickerBuilder result. Changing the C#
        /// parameters without updating it breaks the link to Java.
        /// </summary>
        [Register("addOnCancelClickListener", "(Landroid/view/View$OnClickListener;)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetAddOnCancelClickListener_Landroid_view_View_OnClickListener_Handler")]
        public virtual unsafe TimePickerBuilder AddOnCancelClickListener(Android.Views.View.IOnClickListener cancelListener)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null listener reaches Java as a null reference. A non-null one must derive
                // from Java.Lang.Object, or the cast throws.
                args[0] = new JniArgumentValue(cancelListener == null ? IntPtr.Zero : ((Java.Lang.Object)cancelListener).Handle);
                // The member key is the Java method name, a dot, then its JNI signature; _members
                // resolves and caches the method ID on first use. When this object's runtime type
                // is a managed subclass, the call binds non-virtually to this Java class's method.
                // That way a C# override that calls base reaches the Java code instead of
                // re-entering itself.
                return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("addOnCancelClickListener.(Landroid/view/View$OnClickListener;)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
            }
            finally
            {
                // Keeps the listener wrapper reachable, and with it the Java object behind its
                // handle, until the Java call has returned.
                GC.KeepAlive(cancelListener);
            }
        }

        // build

        private static Delegate GetBuildHandler()
        {
            // The runtime asks for this handler when it registers native methods for a managed
            // subclass that overrides Build. Later requests get the cached delegate.
            if (cb_build == null)
                cb_build = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_Build));
            return cb_build;
        }

        /// <summary>
        /// Called from Java when build() runs on a managed subclass. It forwards to the C# Build
        /// and hands the view back as a new local reference.
        /// </summary>
        private static IntPtr n_Build(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.ToLocalJniHandle(GetThis(jnienv, native__this).Build());
        }

        /// <summary>
        /// The signature has an empty parameter list and a TimePickerView result, making Build the
        /// only method here whose result is not a builder.
        /// </summary>
        [Register("build", "()Lcom/renveto/widget/pickerview/view/TimePickerView;", "GetBuildHandler")]
        public virtual unsafe Com.Renveto.Widget.Pickerview.View.TimePickerView Build()
        {
            // With no arguments, null is passed in place of an argument array.
            JniObjectReference view = _members.InstanceMethods.InvokeVirtualObjectMethod("build.()Lcom/renveto/widget/pickerview/view/TimePickerView;", this, null);
            // Wraps the returned view and takes over its local reference. If Java returns null,
            // the result is null, so callers should check it before use.
            return Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.TimePickerView>(view.Handle, JniHandleOwnership.TransferLocalRef);
        }

        // isCenterLabel

        private static Delegate GetIsCenterLabel_ZHandler()
        {
            // Shared by the three boolean-named methods below, which use the same delegate shape:
            // builder handle plus one boolean in, handle out.
            if (cb_isCenterLabel_Z == null)
                cb_isCenterLabel_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_L(n_IsCenterLabel_Z));
            return cb_isCenterLabel_Z;
        }

        /// <summary>
        /// Java passes the boolean by value, so only the builder and the result cross as handles.
        /// </summary>
        private static IntPtr n_IsCenterLabel_Z(IntPtr jnienv, IntPtr native__this, bool isCenterLabel)
        {
            return JNIEnv.ToLocalJniHandle(GetThis(jnienv, native__this).IsCenterLabel(isCenterLabel));
        }

        [Register("isCenterLabel", "(Z)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetIsCenterLabel_ZHandler")]
        public virtual unsafe TimePickerBuilder IsCenterLabel(bool isCenterLabel)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            // A C# bool fills the jboolean slot that the "(Z)" signature expects. A different
            // primitive type here would not match the method ID resolved from the signature.
            args[0] = new JniArgumentValue(isCenterLabel);
            return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("isCenterLabel.(Z)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
        }

        // isCyclic

        private static Delegate GetIsCyclic_ZHandler()
        {
            if (cb_isCyclic_Z == null)
                cb_isCyclic_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_L(n_IsCyclic_Z));
            return cb_isCyclic_Z;
        }

        /// <summary>
        /// The same forwarding as the other boolean setters. The C# method, possibly overridden,
        /// decides which builder goes back to Java.
        /// </summary>
        private static IntPtr n_IsCyclic_Z(IntPtr jnienv, IntPtr native__this, bool cyclic)
        {
            return JNIEnv.ToLocalJniHandle(GetThis(jnienv, native__this).IsCyclic(cyclic));
        }

        [Register("isCyclic", "(Z)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetIsCyclic_ZHandler")]
        public virtual unsafe TimePickerBuilder IsCyclic(bool cyclic)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            // The flag is forwarded unchanged. This wrapper does no checking, so its effect
            // depends entirely on the Java builder.
            args[0] = new JniArgumentValue(cyclic);
            return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("isCyclic.(Z)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
        }

        // isDialog

        private static Delegate GetIsDialog_ZHandler()
        {
            if (cb_isDialog_Z == null)
                cb_isDialog_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_L(n_IsDialog_Z));
            return cb_isDialog_Z;
        }

        /// <summary>
        /// The n_ method runs on the thread that made the Java call, so an override of IsDialog
        /// runs there too.
        /// </summary>
        private static IntPtr n_IsDialog_Z(IntPtr jnienv, IntPtr native__this, bool isDialog)
        {
            return JNIEnv.ToLocalJniHandle(GetThis(jnienv, native__this).IsDialog(isDialog));
        }

        [Register("isDialog", "(Z)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetIsDialog_ZHandler")]
        public virtual unsafe TimePickerBuilder IsDialog(bool isDialog)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(isDialog);
            // The result is whatever builder reference Java returns, wrapped by ToBuilder; a null
            // result surfaces as null.
            return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("isDialog.(Z)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
        }

        // setBackgroundId

        [Obsolete]
        private static Delegate GetSetBackgroundId_IHandler()
        {
            // The handler, the n_ method and the public method are all marked obsolete together,
            // so the Java deprecation is visible from C#.
            if (cb_setBackgroundId_I == null)
                cb_setBackgroundId_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_L(n_SetBackgroundId_I));
            return cb_setBackgroundId_I;
        }

        [Obsolete]
        private static IntPtr n_SetBackgroundId_I(IntPtr jnienv, IntPtr native__this, int backgroundId)
        {
            // Forwards the int unchanged to the C# method, which may be an override.
            return JNIEnv.ToLocalJniHandle(GetThis(jnienv, native__this).SetBackgroundId(backgroundId));
        }

        /// <summary>
        /// Obsolete
        /// </summary>
        [Obsolete("deprecated")]
        [Register("setBackgroundId", "(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetBackgroundId_IHandler")]
        public virtual unsafe TimePickerBuilder SetBackgroundId(int backgroundId)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            // The id is passed as a plain int. This wrapper does not check that it names an
            // existing resource.
            args[0] = new JniArgumentValue(backgroundId);
            return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setBackgroundId.(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
        }

        // setBgColor

        private static Delegate GetSetBgColor_IHandler()
        {
            if (cb_setBgColor_I == null)
                cb_setBgColor_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_L(n_SetBgColor_I));
            return cb_setBgColor_I;
        }

        private static IntPtr n_SetBgColor_I(IntPtr jnienv, IntPtr native__this, int bgColorWheel)
        {
            // Java's int argument arrives as a C# int with no conversion. Only the builder and the
            // returned builder need handle translation.
            return JNIEnv.ToLocalJniHandle(GetThis(jnienv, native__this).SetBgColor(bgColorWheel));
        }

        [Register("setBgColor", "(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetBgColor_IHandler")]
        public virtual unsafe TimePickerBuilder SetBgColor(int bgColorWheel)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            // Android colors are packed ARGB ints, so opaque white 0xFFFFFFFF must be passed as
            // unchecked((int)0xFFFFFFFF), which is -1. A C# literal that large does not convert to
            // int implicitly.
            args[0] = new JniArgumentValue(bgColorWheel);
            return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setBgColor.(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
        }

        // setCancelColor

        private static Delegate GetSetCancelColor_IHandler()
        {
            if (cb_setCancelColor_I == null)
                cb_setCancelColor_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_L(n_SetCancelColor_I));
            return cb_setCancelColor_I;
        }

        private static IntPtr n_SetCancelColor_I(IntPtr jnienv, IntPtr native__this, int textColorCancel)
        {
            // Same pattern as the other int setters: resolve the builder, call the C# method,
            // return a new local reference.
            return JNIEnv.ToLocalJniHandle(GetThis(jnienv, native__this).SetCancelColor(textColorCancel));
        }

        [Register("setCancelColor", "(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetCancelColor_IHandler")]
        public virtual unsafe TimePickerBuilder SetCancelColor(int textColorCancel)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            // Any int reaches Java unchanged. An ARGB value with alpha 0, such as 0x00FF0000, is
            // fully transparent even though its red part is set.
            args[0] = new JniArgumentValue(textColorCancel);
            return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setCancelColor.(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
        }

        // setCancelText

        private static Delegate GetSetCancelText_Ljava_lang_String_Handler()
        {
            if (cb_setCancelText_Ljava_lang_String_ == null)
                cb_setCancelText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_SetCancelText_Ljava_lang_String_));
            return cb_setCancelText_Ljava_lang_String_;
        }

        /// <summary>
        /// Java's string is copied into a new .NET string; a null Java string gives null.
        /// DoNotTransfer leaves the Java reference to the call frame that owns it.
        /// </summary>
        private static IntPtr n_SetCancelText_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_textContentCancel)
        {
            var builder = GetThis(jnienv, native__this);
            string textContentCancel = JNIEnv.GetString(native_textContentCancel, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(builder.SetCancelText(textContentCancel));
        }

        [Register("setCancelText", "(Ljava/lang/String;)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetCancelText_Ljava_lang_String_Handler")]
        public virtual unsafe TimePickerBuilder SetCancelText(string textContentCancel)
        {
            // NewString creates a Java string and a local reference to it. This happens before the
            // try, so the finally always has a reference to release.
            IntPtr native_textContentCancel = JNIEnv.NewString(textContentCancel);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // The slot holds the Java string's handle, not the .NET string.
                args[0] = new JniArgumentValue(native_textContentCancel);
                return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setCancelText.(Ljava/lang/String;)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
            }
            finally
            {
                // Local references live until the native frame ends. Releasing this one right
                // after the call stops repeated calls on a managed thread from accumulating them.
                JNIEnv.DeleteLocalRef(native_textContentCancel);
            }
        }

        // setContentTextSize

        private static Delegate GetSetContentTextSize_IHandler()
        {
            if (cb_setContentTextSize_I == null)
                cb_setContentTextSize_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_L(n_SetContentTextSize_I));
            return cb_setContentTextSize_I;
        }

        private static IntPtr n_SetContentTextSize_I(IntPtr jnienv, IntPtr native__this, int textSizeContent)
        {
            // Forwards the size unchanged to the C# method.
            return JNIEnv.ToLocalJniHandle(GetThis(jnienv, native__this).SetContentTextSize(textSizeContent));
        }

        [Register("setContentTextSize", "(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetContentTextSize_IHandler")]
        public virtual unsafe TimePickerBuilder SetContentTextSize(int textSizeContent)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            // The size is sent as an int with no unit conversion here, so the caller must pass it
            // in whatever unit the Java builder expects.
            args[0] = new JniArgumentValue(textSizeContent);
            return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setContentTextSize.(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
        }

        // setDate

        private static Delegate GetSetDate_Ljava_util_Calendar_Handler()
        {
            if (cb_setDate_Ljava_util_Calendar_ == null)
                cb_setDate_Ljava_util_Calendar_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_SetDate_Ljava_util_Calendar_));
            return cb_setDate_Ljava_util_Calendar_;
        }

        private static IntPtr n_SetDate_Ljava_util_Calendar_(IntPtr jnienv, IntPtr native__this, IntPtr native_date)
        {
            var builder = GetThis(jnienv, native__this);
            // Resolves Java's Calendar to a Java.Util.Calendar wrapper. If the calendar was made
            // in C#, its existing peer comes back.
            var date = Java.Lang.Object.GetObject<Java.Util.Calendar>(native_date, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(builder.SetDate(date));
        }

        [Register("setDate", "(Ljava/util/Calendar;)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetDate_Ljava_util_Calendar_Handler")]
        public virtual unsafe TimePickerBuilder SetDate(Java.Util.Calendar date)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // The handle refers to the same Java Calendar as the C# wrapper; this method makes
                // no copy of it. A null date is passed to Java as null.
                args[0] = new JniArgumentValue(date == null ? IntPtr.Zero : date.Handle);
                return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setDate.(Ljava/util/Calendar;)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
            }
            finally
            {
                // Keeps the Calendar wrapper alive while Java still reads through its handle.
                GC.KeepAlive(date);
            }
        }

        // setDecorView

        private static Delegate GetSetDecorView_Landroid_view_ViewGroup_Handler()
        {
            if (cb_setDecorView_Landroid_view_ViewGroup_ == null)
                cb_setDecorView_Landroid_view_ViewGroup_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_SetDecorView_Landroid_view_ViewGroup_));
            return cb_setDecorView_Landroid_view_ViewGroup_;
        }

        private static IntPtr n_SetDecorView_Landroid_view_ViewGroup_(IntPtr jnienv, IntPtr native__this, IntPtr native_decorView)
        {
            var builder = GetThis(jnienv, native__this);
            // Resolves the ViewGroup argument to its managed wrapper. DoNotTransfer because the
            // Java frame owns the reference.
            var decorView = Java.Lang.Object.GetObject<Android.Views.ViewGroup>(native_decorView, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(builder.SetDecorView(decorView));
        }

        [Register("setDecorView", "(Landroid/view/ViewGroup;)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetDecorView_Landroid_view_ViewGroup_Handler")]
        public virtual unsafe TimePickerBuilder SetDecorView(Android.Views.ViewGroup decorView)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null decorView becomes a Java null. The wrapper passes it through without any
                // check.
                args[0] = new JniArgumentValue(decorView == null ? IntPtr.Zero : decorView.Handle);
                return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setDecorView.(Landroid/view/ViewGroup;)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
            }
            finally
            {
                // Prevents the ViewGroup wrapper from being finalized during the call, which would
                // release the reference whose handle is in the argument array.
                GC.KeepAlive(decorView);
            }
        }

        // setDividerColor

        private static Delegate GetSetDividerColor_IHandler()
        {
            if (cb_setDividerColor_I == null)
                cb_setDividerColor_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_L(n_SetDividerColor_I));
            return cb_setDividerColor_I;
        }

        private static IntPtr n_SetDividerColor_I(IntPtr jnienv, IntPtr native__this, int dividerColor)
        {
            // Int setter forwarding: no conversion beyond the builder handles.
            return JNIEnv.ToLocalJniHandle(GetThis(jnienv, native__this).SetDividerColor(dividerColor));
        }

        [Register("setDividerColor", "(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetDividerColor_IHandler")]
        public virtual unsafe TimePickerBuilder SetDividerColor(int dividerColor)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            // The divider color is one packed ARGB int, formed the same way as in SetBgColor.
            args[0] = new JniArgumentValue(dividerColor);
            return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setDividerColor.(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
        }

        // setDividerType

        private static Delegate GetSetDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_Handler()
        {
            if (cb_setDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_ == null)
                cb_setDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_SetDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_));
            return cb_setDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_;
        }

        private static IntPtr n_SetDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_(IntPtr jnienv, IntPtr native__this, IntPtr native_dividerType)
        {
            var builder = GetThis(jnienv, native__this);
            // DividerType is a Java class nested in WheelView, which is what the $ in the
            // signature marks. Its managed wrapper is an object with a handle, not a C# enum, so
            // it is resolved like any other reference.
            var dividerType = Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.DividerType>(native_dividerType, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(builder.SetDividerType(dividerType));
        }

        [Register("setDividerType", "(Lcom/renveto/widget/pickerview/contrarywind/view/WheelView$DividerType;)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_Handler")]
        public virtual unsafe TimePickerBuilder SetDividerType(Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.DividerType dividerType)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null dividerType is sent as a Java null. Otherwise the handle of the existing
                // wrapper is passed.
                args[0] = new JniArgumentValue(dividerType == null ? IntPtr.Zero : dividerType.Handle);
                return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setDividerType.(Lcom/renveto/widget/pickerview/contrarywind/view/WheelView$DividerType;)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
            }
            finally
            {
                // Keeps the DividerType wrapper reachable until Java has finished with its handle.
                GC.KeepAlive(dividerType);
            }
        }

        // setGravity

        private static Delegate GetSetGravity_IHandler()
        {
            if (cb_setGravity_I == null)
                cb_setGravity_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_L(n_SetGravity_I));
            return cb_setGravity_I;
        }

        private static IntPtr n_SetGravity_I(IntPtr jnienv, IntPtr native__this, int gravity)
        {
            // Forwards the int unchanged; the n_ method adds no validation.
            return JNIEnv.ToLocalJniHandle(GetThis(jnienv, native__this).SetGravity(gravity));
        }

        [Register("setGravity", "(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetGravity_IHandler")]
        public virtual unsafe TimePickerBuilder SetGravity(int gravity)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            // The int is forwarded as is. What its bits mean is decided by the Java builder.
            args[0] = new JniArgumentValue(gravity);
            return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setGravity.(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
        }

        // setLabel

        private static Delegate GetSetLabel_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler()
        {
            // The delegate shape takes six reference arguments after the builder, matching the six
            // label strings.
            if (cb_setLabel_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_setLabel_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLLLLLL_L(n_SetLabel_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_));
            return cb_setLabel_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Six Java strings arrive in year, month, day, hours, minutes, seconds order. Each is
        /// copied into a .NET string before the C# method is called, and a null Java string becomes
        /// null.
        /// </summary>
        private static IntPtr n_SetLabel_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_label_year, IntPtr native_label_month, IntPtr native_label_day, IntPtr native_label_hours, IntPtr native_label_mins, IntPtr native_label_seconds)
        {
            var builder = GetThis(jnienv, native__this);
            string labelYear = JNIEnv.GetString(native_label_year, JniHandleOwnership.DoNotTransfer);
            string labelMonth = JNIEnv.GetString(native_label_month, JniHandleOwnership.DoNotTransfer);
            string labelDay = JNIEnv.GetString(native_label_day, JniHandleOwnership.DoNotTransfer);
            string labelHours = JNIEnv.GetString(native_label_hours, JniHandleOwnership.DoNotTransfer);
            string labelMins = JNIEnv.GetString(native_label_mins, JniHandleOwnership.DoNotTransfer);
            string labelSeconds = JNIEnv.GetString(native_label_seconds, JniHandleOwnership.DoNotTransfer);
            // Passes the six labels in the same order they arrived, so an override sees year first
            // and seconds last.
            return JNIEnv.ToLocalJniHandle(builder.SetLabel(labelYear, labelMonth, labelDay, labelHours, labelMins, labelSeconds));
        }

        [Register("setLabel", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetLabel_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe TimePickerBuilder SetLabel(string label_year, string label_month, string label_day, string label_hours, string label_mins, string label_seconds)
        {
            // Each label becomes its own Java string and local reference. The call therefore holds
            // six extra local references until the finally releases them.
            IntPtr native_label_year = JNIEnv.NewString(label_year);
            IntPtr native_label_month = JNIEnv.NewString(label_month);
            IntPtr native_label_day = JNIEnv.NewString(label_day);
            IntPtr native_label_hours = JNIEnv.NewString(label_hours);
            IntPtr native_label_mins = JNIEnv.NewString(label_mins);
            IntPtr native_label_seconds = JNIEnv.NewString(label_seconds);
            try
            {
                // Slot order must follow the Java parameter order. For example,
                // SetLabel("Y","M","D","h","m","s") puts "Y" in slot 0 and "s" in slot 5; swapping
                // two slots would swap the labels Java receives.
                JniArgumentValue* args = stackalloc JniArgumentValue[6];
                args[0] = new JniArgumentValue(native_label_year);
                args[1] = new JniArgumentValue(native_label_month);
                args[2] = new JniArgumentValue(native_label_day);
                args[3] = new JniArgumentValue(native_label_hours);
                args[4] = new JniArgumentValue(native_label_mins);
                args[5] = new JniArgumentValue(native_label_seconds);
                return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setLabel.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
            }
            finally
            {
                // All six local references are released here, even when the Java call throws.
                JNIEnv.DeleteLocalRef(native_label_year);
                JNIEnv.DeleteLocalRef(native_label_month);
                JNIEnv.DeleteLocalRef(native_label_day);
                JNIEnv.DeleteLocalRef(native_label_hours);
                JNIEnv.DeleteLocalRef(native_label_mins);
                JNIEnv.DeleteLocalRef(native_label_seconds);
            }
        }

        // setLayoutRes

        private static Delegate GetSetLayoutRes_ILcom_renveto_widget_pickerview_listener_CustomListener_Handler()
        {
            if (cb_setLayoutRes_ILcom_renveto_widget_pickerview_listener_CustomListener_ == null)
                cb_setLayoutRes_ILcom_renveto_widget_pickerview_listener_CustomListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPIL_L(n_SetLayoutRes_ILcom_renveto_widget_pickerview_listener_CustomListener_));
            return cb_setLayoutRes_ILcom_renveto_widget_pickerview_listener_CustomListener_;
        }

        /// <summary>
        /// Mixed arguments: res arrives by value as an int, while the listener arrives as a handle
        /// and is resolved to its managed wrapper.
        /// </summary>
        private static IntPtr n_SetLayoutRes_ILcom_renveto_widget_pickerview_listener_CustomListener_(IntPtr jnienv, IntPtr native__this, int res, IntPtr native_customListener)
        {
            var builder = GetThis(jnienv, native__this);
            var customListener = Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.Listener.ICustomListener>(native_customListener, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(builder.SetLayoutRes(res, customListener));
        }

        [Register("setLayoutRes", "(ILcom/renveto/widget/pickerview/listener/CustomListener;)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetLayoutRes_ILcom_renveto_widget_pickerview_listener_CustomListener_Handler")]
        public virtual unsafe TimePickerBuilder SetLayoutRes(int res, Com.Renveto.Widget.Pickerview.Listener.ICustomListener customListener)
        {
            try
            {
                // Two slots in Java order: the resource id first, then the listener.
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(res);
                // As in the constructor, an ICustomListener implementation needs to derive from
                // Java.Lang.Object to have a handle, or this cast throws.
                args[1] = new JniArgumentValue(customListener == null ? IntPtr.Zero : ((Java.Lang.Object)customListener).Handle);
                return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setLayoutRes.(ILcom/renveto/widget/pickerview/listener/CustomListener;)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
            }
            finally
            {
                // Keeps the listener wrapper alive while Java uses its handle.
                GC.KeepAlive(customListener);
            }
        }

        // setLineSpacingMultiplier

        private static Delegate GetSetLineSpacingMultiplier_FHandler()
        {
            if (cb_setLineSpacingMultiplier_F == null)
                cb_setLineSpacingMultiplier_F = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPF_L(n_SetLineSpacingMultiplier_F));
            return cb_setLineSpacingMultiplier_F;
        }

        private static IntPtr n_SetLineSpacingMultiplier_F(IntPtr jnienv, IntPtr native__this, float lineSpacingMultiplier)
        {
            // The float arrives by value and is forwarded unchanged.
            return JNIEnv.ToLocalJniHandle(GetThis(jnienv, native__this).SetLineSpacingMultiplier(lineSpacingMultiplier));
        }

        [Register("setLineSpacingMultiplier", "(F)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetLineSpacingMultiplier_FHandler")]
        public virtual unsafe TimePickerBuilder SetLineSpacingMultiplier(float lineSpacingMultiplier)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            // A C# float fills the jfloat slot the "(F)" signature expects. A literal such as 1.6
            // needs the f suffix (1.6f), since C# has no implicit double-to-float conversion.
            args[0] = new JniArgumentValue(lineSpacingMultiplier);
            return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setLineSpacingMultiplier.(F)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
        }

        // setLunarCalendar

        private static Delegate GetSetLunarCalendar_ZHandler()
        {
            if (cb_setLunarCalendar_Z == null)
                cb_setLunarCalendar_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_L(n_SetLunarCalendar_Z));
            return cb_setLunarCalendar_Z;
        }

        private static IntPtr n_SetLunarCalendar_Z(IntPtr jnienv, IntPtr native__this, bool lunarCalendar)
        {
            // Boolean forwarding like the other flag setters.
            return JNIEnv.ToLocalJniHandle(GetThis(jnienv, native__this).SetLunarCalendar(lunarCalendar));
        }

        [Register("setLunarCalendar", "(Z)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetLunarCalendar_ZHandler")]
        public virtual unsafe TimePickerBuilder SetLunarCalendar(bool lunarCalendar)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            // The flag is sent as is; the Java builder alone decides what enabling it changes.
            args[0] = new JniArgumentValue(lunarCalendar);
            return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setLunarCalendar.(Z)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
        }

        // setOutSideCancelable

        private static Delegate GetSetOutSideCancelable_ZHandler()
        {
            if (cb_setOutSideCancelable_Z == null)
                cb_setOutSideCancelable_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_L(n_SetOutSideCancelable_Z));
            return cb_setOutSideCancelable_Z;
        }

        private static IntPtr n_SetOutSideCancelable_Z(IntPtr jnienv, IntPtr native__this, bool cancelable)
        {
            // The cancelable flag passes straight through to the C# method, which may be an
            // override.
            return JNIEnv.ToLocalJniHandle(GetThis(jnienv, native__this).SetOutSideCancelable(cancelable));
        }

        [Register("setOutSideCancelable", "(Z)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetOutSideCancelable_ZHandler")]
        public virtual unsafe TimePickerBuilder SetOutSideCancelable(bool cancelable)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            // true and false map directly to the JNI boolean values.
            args[0] = new JniArgumentValue(cancelable);
            return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setOutSideCancelable.(Z)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
        }

        // setOutSideColor

        private static Delegate GetSetOutSideColor_IHandler()
        {
            if (cb_setOutSideColor_I == null)
                cb_setOutSideColor_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_L(n_SetOutSideColor_I));
            return cb_setOutSideColor_I;
        }

        private static IntPtr n_SetOutSideColor_I(IntPtr jnienv, IntPtr native__this, int outSideColor)
        {
            // Int forwarding, identical in form to the other color setters.
            return JNIEnv.ToLocalJniHandle(GetThis(jnienv, native__this).SetOutSideColor(outSideColor));
        }

        [Register("setOutSideColor", "(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetOutSideColor_IHandler")]
        public virtual unsafe TimePickerBuilder SetOutSideColor(int outSideColor)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            // Any ARGB int is accepted. The alpha byte decides how opaque the color is, so
            // 0x80000000 is half-transparent black.
            args[0] = new JniArgumentValue(outSideColor);
            return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setOutSideColor.(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
        }

        // setRangDate

        private static Delegate GetSetRangDate_Ljava_util_Calendar_Ljava_util_Calendar_Handler()
        {
            if (cb_setRangDate_Ljava_util_Calendar_Ljava_util_Calendar_ == null)
                cb_setRangDate_Ljava_util_Calendar_Ljava_util_Calendar_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLL_L(n_SetRangDate_Ljava_util_Calendar_Ljava_util_Calendar_));
            return cb_setRangDate_Ljava_util_Calendar_Ljava_util_Calendar_;
        }

        /// <summary>
        /// The two Calendar handles come from the Java frame and are resolved one by one; either
        /// may be null.
        /// </summary>
        private static IntPtr n_SetRangDate_Ljava_util_Calendar_Ljava_util_Calendar_(IntPtr jnienv, IntPtr native__this, IntPtr native_startDate, IntPtr native_endDate)
        {
            var builder = GetThis(jnienv, native__this);
            var startDate = Java.Lang.Object.GetObject<Java.Util.Calendar>(native_startDate, JniHandleOwnership.DoNotTransfer);
            var endDate = Java.Lang.Object.GetObject<Java.Util.Calendar>(native_endDate, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(builder.SetRangDate(startDate, endDate));
        }

        [Register("setRangDate", "(Ljava/util/Calendar;Ljava/util/Calendar;)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetRangDate_Ljava_util_Calendar_Ljava_util_Calendar_Handler")]
        public virtual unsafe TimePickerBuilder SetRangDate(Java.Util.Calendar startDate, Java.Util.Calendar endDate)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                // startDate goes in slot 0 and endDate in slot 1. This wrapper does not compare
                // them, so any ordering rule belongs to the Java builder.
                args[0] = new JniArgumentValue(startDate == null ? IntPtr.Zero : startDate.Handle);
                args[1] = new JniArgumentValue(endDate == null ? IntPtr.Zero : endDate.Handle);
                return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setRangDate.(Ljava/util/Calendar;Ljava/util/Calendar;)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
            }
            finally
            {
                // Both Calendar wrappers stay reachable until the call returns.
                GC.KeepAlive(startDate);
                GC.KeepAlive(endDate);
            }
        }

        // setSubCalSize

        private static Delegate GetSetSubCalSize_IHandler()
        {
            if (cb_setSubCalSize_I == null)
                cb_setSubCalSize_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_L(n_SetSubCalSize_I));
            return cb_setSubCalSize_I;
        }

        private static IntPtr n_SetSubCalSize_I(IntPtr jnienv, IntPtr native__this, int textSizeSubmitCancel)
        {
            // Forwards the size unchanged to the C# method.
            return JNIEnv.ToLocalJniHandle(GetThis(jnienv, native__this).SetSubCalSize(textSizeSubmitCancel));
        }

        [Register("setSubCalSize", "(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetSubCalSize_IHandler")]
        public virtual unsafe TimePickerBuilder SetSubCalSize(int textSizeSubmitCancel)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            // The int is passed with no unit conversion, like SetContentTextSize.
            args[0] = new JniArgumentValue(textSizeSubmitCancel);
            return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setSubCalSize.(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
        }

        // setSubmitColor

        private static Delegate GetSetSubmitColor_IHandler()
        {
            if (cb_setSubmitColor_I == null)
                cb_setSubmitColor_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_L(n_SetSubmitColor_I));
            return cb_setSubmitColor_I;
        }

        private static IntPtr n_SetSubmitColor_I(IntPtr jnienv, IntPtr native__this, int textColorConfirm)
        {
            // Int forwarding to the possibly overridden C# method.
            return JNIEnv.ToLocalJniHandle(GetThis(jnienv, native__this).SetSubmitColor(textColorConfirm));
        }

        [Register("setSubmitColor", "(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetSubmitColor_IHandler")]
        public virtual unsafe TimePickerBuilder SetSubmitColor(int textColorConfirm)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            // An ARGB int, formed as in SetBgColor.
            args[0] = new JniArgumentValue(textColorConfirm);
            return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setSubmitColor.(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
        }

        // setSubmitText

        private static Delegate GetSetSubmitText_Ljava_lang_String_Handler()
        {
            if (cb_setSubmitText_Ljava_lang_String_ == null)
                cb_setSubmitText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_SetSubmitText_Ljava_lang_String_));
            return cb_setSubmitText_Ljava_lang_String_;
        }

        private static IntPtr n_SetSubmitText_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_textContentConfirm)
        {
            var builder = GetThis(jnienv, native__this);
            // Copies the Java string into a .NET string; null stays null.
            string textContentConfirm = JNIEnv.GetString(native_textContentConfirm, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(builder.SetSubmitText(textContentConfirm));
        }

        [Register("setSubmitText", "(Ljava/lang/String;)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetSubmitText_Ljava_lang_String_Handler")]
        public virtual unsafe TimePickerBuilder SetSubmitText(string textContentConfirm)
        {
            // The Java string is created before the try so the finally can always delete its local
            // reference.
            IntPtr native_textContentConfirm = JNIEnv.NewString(textContentConfirm);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(native_textContentConfirm);
                return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setSubmitText.(Ljava/lang/String;)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
            }
            finally
            {
                // Frees the temporary Java string reference once Java has returned.
                JNIEnv.DeleteLocalRef(native_textContentConfirm);
            }
        }

        // setTextColorCenter

        private static Delegate GetSetTextColorCenter_IHandler()
        {
            if (cb_setTextColorCenter_I == null)
                cb_setTextColorCenter_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_L(n_SetTextColorCenter_I));
            return cb_setTextColorCenter_I;
        }

        private static IntPtr n_SetTextColorCenter_I(IntPtr jnienv, IntPtr native__this, int textColorCenter)
        {
            // Int forwarding; no handle conversion except for the builder.
            return JNIEnv.ToLocalJniHandle(GetThis(jnienv, native__this).SetTextColorCenter(textColorCenter));
        }

        [Register("setTextColorCenter", "(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetTextColorCenter_IHandler")]
        public virtual unsafe TimePickerBuilder SetTextColorCenter(int textColorCenter)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            // ARGB int sent unchanged.
            args[0] = new JniArgumentValue(textColorCenter);
            return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setTextColorCenter.(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
        }

        // setTextColorOut

        private static Delegate GetSetTextColorOut_IHandler()
        {
            if (cb_setTextColorOut_I == null)
                cb_setTextColorOut_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_L(n_SetTextColorOut_I));
            return cb_setTextColorOut_I;
        }

        private static IntPtr n_SetTextColorOut_I(IntPtr jnienv, IntPtr native__this, int textColorOut)
        {
            // Same forwarding as SetTextColorCenter's n_ method.
            return JNIEnv.ToLocalJniHandle(GetThis(jnienv, native__this).SetTextColorOut(textColorOut));
        }

        [Register("setTextColorOut", "(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetTextColorOut_IHandler")]
        public virtual unsafe TimePickerBuilder SetTextColorOut(int textColorOut)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            // ARGB int sent unchanged.
            args[0] = new JniArgumentValue(textColorOut);
            return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setTextColorOut.(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
        }

        // setTextXOffset

        private static Delegate GetSetTextXOffset_IIIIIIHandler()
        {
            // The delegate shape takes six int arguments after the builder, matching the six
            // offsets.
            if (cb_setTextXOffset_IIIIII == null)
                cb_setTextXOffset_IIIIII = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPIIIIII_L(n_SetTextXOffset_IIIIII));
            return cb_setTextXOffset_IIIIII;
        }

        /// <summary>
        /// All six offsets arrive by value in year-to-seconds order, so only the builder and the
        /// result need handle conversion.
        /// </summary>
        private static IntPtr n_SetTextXOffset_IIIIII(IntPtr jnienv, IntPtr native__this, int x_offset_year, int x_offset_month, int x_offset_day, int x_offset_hours, int x_offset_minutes, int x_offset_seconds)
        {
            return JNIEnv.ToLocalJniHandle(GetThis(jnienv, native__this).SetTextXOffset(x_offset_year, x_offset_month, x_offset_day, x_offset_hours, x_offset_minutes, x_offset_seconds));
        }

        [Register("setTextXOffset", "(IIIIII)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetTextXOffset_IIIIIIHandler")]
        public virtual unsafe TimePickerBuilder SetTextXOffset(int x_offset_year, int x_offset_month, int x_offset_day, int x_offset_hours, int x_offset_minutes, int x_offset_seconds)
        {
            // Six int slots are filled in the order of the "(IIIIII)" signature. For example,
            // SetTextXOffset(0, 0, 0, 40, 0, -40) passes 40 in slot 3, -40 in slot 5 and zero
            // elsewhere.
            JniArgumentValue* args = stackalloc JniArgumentValue[6];
            args[0] = new JniArgumentValue(x_offset_year);
            args[1] = new JniArgumentValue(x_offset_month);
            args[2] = new JniArgumentValue(x_offset_day);
            args[3] = new JniArgumentValue(x_offset_hours);
            args[4] = new JniArgumentValue(x_offset_minutes);
            args[5] = new JniArgumentValue(x_offset_seconds);
            return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setTextXOffset.(IIIIII)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
        }

        // setTimeSelectChangeListener

        private static Delegate GetSetTimeSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnTimeSelectChangeListener_Handler()
        {
            if (cb_setTimeSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnTimeSelectChangeListener_ == null)
                cb_setTimeSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnTimeSelectChangeListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_SetTimeSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnTimeSelectChangeListener_));
            return cb_setTimeSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnTimeSelectChangeListener_;
        }

        private static IntPtr n_SetTimeSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnTimeSelectChangeListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
        {
            var builder = GetThis(jnienv, native__this);
            // Resolves the change listener to its managed wrapper; a null handle gives null.
            var listener = Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.Listener.IOnTimeSelectChangeListener>(native_listener, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(builder.SetTimeSelectChangeListener(listener));
        }

        [Register("setTimeSelectChangeListener", "(Lcom/renveto/widget/pickerview/listener/OnTimeSelectChangeListener;)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetTimeSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnTimeSelectChangeListener_Handler")]
        public virtual unsafe TimePickerBuilder SetTimeSelectChangeListener(Com.Renveto.Widget.Pickerview.Listener.IOnTimeSelectChangeListener listener)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null listener is sent as a Java null. A non-null one must derive from
                // Java.Lang.Object for the cast to succeed.
                args[0] = new JniArgumentValue(listener == null ? IntPtr.Zero : ((Java.Lang.Object)listener).Handle);
                return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setTimeSelectChangeListener.(Lcom/renveto/widget/pickerview/listener/OnTimeSelectChangeListener;)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
            }
            finally
            {
                // Keeps the listener wrapper reachable until the Java call returns.
                GC.KeepAlive(listener);
            }
        }

        // setTitleBgColor

        private static Delegate GetSetTitleBgColor_IHandler()
        {
            if (cb_setTitleBgColor_I == null)
                cb_setTitleBgColor_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_L(n_SetTitleBgColor_I));
            return cb_setTitleBgColor_I;
        }

        private static IntPtr n_SetTitleBgColor_I(IntPtr jnienv, IntPtr native__this, int bgColorTitle)
        {
            // Int forwarding to the C# method.
            return JNIEnv.ToLocalJniHandle(GetThis(jnienv, native__this).SetTitleBgColor(bgColorTitle));
        }

        [Register("setTitleBgColor", "(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetTitleBgColor_IHandler")]
        public virtual unsafe TimePickerBuilder SetTitleBgColor(int bgColorTitle)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            // ARGB int sent unchanged.
            args[0] = new JniArgumentValue(bgColorTitle);
            return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setTitleBgColor.(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
        }

        // setTitleColor

        private static Delegate GetSetTitleColor_IHandler()
        {
            if (cb_setTitleColor_I == null)
                cb_setTitleColor_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_L(n_SetTitleColor_I));
            return cb_setTitleColor_I;
        }

        private static IntPtr n_SetTitleColor_I(IntPtr jnienv, IntPtr native__this, int textColorTitle)
        {
            // Int forwarding to the C# method.
            return JNIEnv.ToLocalJniHandle(GetThis(jnienv, native__this).SetTitleColor(textColorTitle));
        }

        [Register("setTitleColor", "(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetTitleColor_IHandler")]
        public virtual unsafe TimePickerBuilder SetTitleColor(int textColorTitle)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            // ARGB int sent unchanged.
            args[0] = new JniArgumentValue(textColorTitle);
            return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setTitleColor.(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
        }

        // setTitleSize

        private static Delegate GetSetTitleSize_IHandler()
        {
            if (cb_setTitleSize_I == null)
                cb_setTitleSize_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_L(n_SetTitleSize_I));
            return cb_setTitleSize_I;
        }

        private static IntPtr n_SetTitleSize_I(IntPtr jnienv, IntPtr native__this, int textSizeTitle)
        {
            // Forwards the size unchanged.
            return JNIEnv.ToLocalJniHandle(GetThis(jnienv, native__this).SetTitleSize(textSizeTitle));
        }

        [Register("setTitleSize", "(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetTitleSize_IHandler")]
        public virtual unsafe TimePickerBuilder SetTitleSize(int textSizeTitle)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            // The size is passed without unit conversion.
            args[0] = new JniArgumentValue(textSizeTitle);
            return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setTitleSize.(I)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
        }

        // setTitleText

        private static Delegate GetSetTitleText_Ljava_lang_String_Handler()
        {
            if (cb_setTitleText_Ljava_lang_String_ == null)
                cb_setTitleText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_SetTitleText_Ljava_lang_String_));
            return cb_setTitleText_Ljava_lang_String_;
        }

        private static IntPtr n_SetTitleText_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_textContentTitle)
        {
            var builder = GetThis(jnienv, native__this);
            // Copies the Java title string into a .NET string; null stays null.
            string textContentTitle = JNIEnv.GetString(native_textContentTitle, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(builder.SetTitleText(textContentTitle));
        }

        [Register("setTitleText", "(Ljava/lang/String;)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetTitleText_Ljava_lang_String_Handler")]
        public virtual unsafe TimePickerBuilder SetTitleText(string textContentTitle)
        {
            // The Java string and its local reference are created before the try.
            IntPtr native_textContentTitle = JNIEnv.NewString(textContentTitle);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(native_textContentTitle);
                return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setTitleText.(Ljava/lang/String;)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
            }
            finally
            {
                // Releases the title string's local reference whether or not the Java call
                // succeeded.
                JNIEnv.DeleteLocalRef(native_textContentTitle);
            }
        }

        // setType

        private static Delegate GetSetType_arrayZHandler()
        {
            if (cb_setType_arrayZ == null)
                cb_setType_arrayZ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_SetType_arrayZ));
            return cb_setType_arrayZ;
        }

        /// <summary>
        /// The Java boolean array is copied into a new .NET bool[]. After the C# method returns,
        /// that array is copied back into the Java one, so changes made by an override reach the
        /// Java caller.
        /// </summary>
        private static IntPtr n_SetType_arrayZ(IntPtr jnienv, IntPtr native__this, IntPtr native_type)
        {
            var builder = GetThis(jnienv, native__this);
            // GetArray returns object, so the result is cast to bool[]. A null Java array gives
            // null, and the copy-back is then skipped.
            var type = (bool[])JNIEnv.GetArray(native_type, JniHandleOwnership.DoNotTransfer, typeof(bool));
            // The result handle is computed first, so the C# call has fully finished before its
            // changes are written back.
            IntPtr result = JNIEnv.ToLocalJniHandle(builder.SetType(type));
            if (type != null)
                JNIEnv.CopyArray(type, native_type);
            return result;
        }

        [Register("setType", "([Z)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", "GetSetType_arrayZHandler")]
        public virtual unsafe TimePickerBuilder SetType(bool[] type)
        {
            // NewArray copies type into a new Java boolean array. The Java method works on that
            // copy, not on the managed array itself.
            IntPtr native_type = JNIEnv.NewArray(type);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(native_type);
                // "([Z)" is one boolean-array parameter. The slot holds the handle of the copied
                // Java array.
                return ToBuilder(_members.InstanceMethods.InvokeVirtualObjectMethod("setType.([Z)Lcom/renveto/widget/pickerview/builder/TimePickerBuilder;", this, args));
            }
            finally
            {
                if (type != null)
                {
                    // Copies the Java array back into type, so elements the Java method changed
                    // show up in the caller's array. For example, if type is
                    // {true,true,true,false,false,false} and Java sets element 3, type[3] is true
                    // afterwards.
                    JNIEnv.CopyArray(native_type, type);
                    // The local reference is deleted only after the copy-back, because the copy
                    // reads from it.
                    JNIEnv.DeleteLocalRef(native_type);
                }
                // Keeps the managed array reachable until the copy-back has finished.
                GC.KeepAlive(type);
            }
        }
    }
}
