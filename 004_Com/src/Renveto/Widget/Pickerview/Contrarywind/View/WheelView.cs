/*
 * Lets managed code drive a Java wheel-picker view through JNI. Each wrapper member packs its
 * arguments into a stack array of JniArgumentValue and calls the Java method named by a
 * "name.signature" key through the shared _members table. For virtual members, a static n_
 * callback and a lazily cached delegate carry calls that start in Java back to the managed member,
 * so managed subclasses can override them. The nested ACTION and DividerType classes wrap Java
 * enums by reading their static fields. The ItemSelected event adapts any number of .NET handlers
 * onto one Java listener object that the view holds only weakly.
 */
using Android.Runtime;
using Android.Util;
using Android.Views;
using Java.Interop;
using System;

namespace Com.Renveto.Widget.Pickerview.Contrarywind.View {
    /// <summary>
    /// DoNotGenerateAcw=true marks the Java class as already existing, so no Java callable wrapper
    /// is produced for this type. The string is the JNI class name that _members and every
    /// signature below resolve against.
    /// </summary>
    [global::Android.Runtime.Register ("com/renveto/widget/pickerview/contrarywind/view/WheelView", DoNotGenerateAcw=true)]
    public class WheelView : global::Android.Views.View {
        /// <summary>
        /// Starts as null and is filled on the first call to GetGetInitPositionHandler; later calls
        /// reuse the same delegate.
        /// </summary>
        private static Delegate cb_getInitPosition;
#pragma warning disable 0169
        /// <summary>
        /// The runtime finds this method by the name given as the third argument of the Register
        /// attribute on the InitPosition getter. It calls it when it registers native methods for a
        /// managed subclass, so Java calls to getInitPosition on that subclass reach
        /// n_GetInitPosition.
        /// </summary>
        private static Delegate GetGetInitPositionHandler ()
        {
            if (cb_getInitPosition == null)
                cb_getInitPosition = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetInitPosition);
            return cb_getInitPosition;
        }

        /// <summary>
        /// Entry point for calls that start in Java. GetObject uses DoNotTransfer because the
        /// caller owns native__this, and this method must not release it. Reading InitPosition then
        /// dispatches virtually, so a managed override returns its own value.
        /// </summary>
        static int n_GetInitPosition (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // On the base implementation this getter calls back into Java. Java.Interop uses a
            // nonvirtual call when the peer's runtime type is a subclass, so the round trip ends
            // in the Java method and does not loop.
            return __this.InitPosition;
        }
#pragma warning restore 0169

        /// <summary>
        /// Virtual so a managed subclass can replace it. Java callers reach that override through
        /// GetGetInitPositionHandler.
        /// </summary>
        public virtual unsafe int InitPosition {
            [Register ("getInitPosition", "()I", "GetGetInitPositionHandler")]
            get {
                const string __id = "getInitPosition.()I";
                try {
                    // The argument pointer is null because getInitPosition takes no parameters.
                    // The id string has to match the Java method name and the JNI signature "()I"
                    // exactly, or the method lookup fails at the first call.
                    var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                    return __rm;
                } finally {
                }
            }
        }

        /// <summary>
        /// Cache for the isLoop callback delegate. It stays null until the first registration
        /// request.
        /// </summary>
        private static Delegate cb_isLoop;
#pragma warning disable 0169
        private static Delegate GetIsLoopHandler ()
        {
            if (cb_isLoop == null)
                cb_isLoop = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsLoop);
            return cb_isLoop;
        }

        /// <summary>
        /// Turns the Java receiver into its managed peer without taking ownership, then reads
        /// IsLoop virtually so managed overrides take part.
        /// </summary>
        static bool n_IsLoop (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsLoop;
        }
#pragma warning restore 0169

        /// <summary>
        /// Read-only. It has no setter, so the looping state is changed through another member such
        /// as SetCyclic.
        /// </summary>
        public virtual unsafe bool IsLoop {
            [Register ("isLoop", "()Z", "GetIsLoopHandler")]
            get {
                const string __id = "isLoop.()Z";
                try {
                    // InvokeVirtualBooleanMethod makes a virtual call when this is a plain
                    // WheelView peer, and a nonvirtual call to the Java implementation when the
                    // managed type is a subclass.
                    var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
        }

        /// <summary>
        /// Cache for the getItemHeight delegate. It is filled on first use.
        /// </summary>
        private static Delegate cb_getItemHeight;
#pragma warning disable 0169
        private static Delegate GetGetItemHeightHandler ()
        {
            if (cb_getItemHeight == null)
                cb_getItemHeight = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_GetItemHeight);
            return cb_getItemHeight;
        }

        /// <summary>
        /// Java-to-managed path for getItemHeight. The float comes back to Java unchanged.
        /// </summary>
        static float n_GetItemHeight (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.ItemHeight;
        }
#pragma warning restore 0169

        /// <summary>
        /// Returns the float that Java's getItemHeight reports. No caching happens here, so every
        /// read crosses JNI.
        /// </summary>
        public virtual unsafe float ItemHeight {
            [Register ("getItemHeight", "()F", "GetGetItemHeightHandler")]
            get {
                const string __id = "getItemHeight.()F";
                try {
                    // InvokeVirtualSingleMethod is the float variant: JNI float maps to
                    // System.Single.
                    var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
        }

        /// <summary>
        /// Cache for the getItemsCount callback delegate.
        /// </summary>
        private static Delegate cb_getItemsCount;
#pragma warning disable 0169
        private static Delegate GetGetItemsCountHandler ()
        {
            if (cb_getItemsCount == null)
                cb_getItemsCount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetItemsCount);
            return cb_getItemsCount;
        }

        /// <summary>
        /// Resolves the managed peer and asks it for ItemsCount, so an override can report a
        /// different count to Java code.
        /// </summary>
        static int n_GetItemsCount (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.ItemsCount;
        }
#pragma warning restore 0169

        /// <summary>
        /// Each read calls into Java, so a loop that reads ItemsCount once per iteration makes one
        /// JNI call per iteration.
        /// </summary>
        public virtual unsafe int ItemsCount {
            [Register ("getItemsCount", "()I", "GetGetItemsCountHandler")]
            get {
                const string __id = "getItemsCount.()I";
                try {
                    var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                    return __rm;
                } finally {
                }
            }
        }

        /// <summary>
        /// Delegate cache for the getter side of TotalScrollY. The setter has its own cache below.
        /// </summary>
        private static Delegate cb_getTotalScrollY;
#pragma warning disable 0169
        private static Delegate GetGetTotalScrollYHandler ()
        {
            if (cb_getTotalScrollY == null)
                cb_getTotalScrollY = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_GetTotalScrollY);
            return cb_getTotalScrollY;
        }

        /// <summary>
        /// Java-to-managed path for getTotalScrollY. It returns the managed property value.
        /// </summary>
        static float n_GetTotalScrollY (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.TotalScrollY;
        }
#pragma warning restore 0169

        /// <summary>
        /// Delegate cache for the setter side. A property with two Java methods needs two
        /// separately registered callbacks.
        /// </summary>
        private static Delegate cb_setTotalScrollY_F;
#pragma warning disable 0169
        private static Delegate GetSetTotalScrollY_FHandler ()
        {
            if (cb_setTotalScrollY_F == null)
                cb_setTotalScrollY_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_SetTotalScrollY_F);
            return cb_setTotalScrollY_F;
        }

        /// <summary>
        /// The float argument arrives as a plain value, so no conversion or reference handling is
        /// needed before it is assigned.
        /// </summary>
        static void n_SetTotalScrollY_F (IntPtr jnienv, IntPtr native__this, float totalScrollY)
        {
            global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Assigning the property runs any managed override of the setter, so a subclass can
            // observe every scroll-offset write that Java makes.
            __this.TotalScrollY = totalScrollY;
        }
#pragma warning restore 0169

        /// <summary>
        /// Getter and setter map to two Java methods, getTotalScrollY and setTotalScrollY. Each
        /// carries its own Register attribute and connector.
        /// </summary>
        public virtual unsafe float TotalScrollY {
            [Register ("getTotalScrollY", "()F", "GetGetTotalScrollYHandler")]
            get {
                const string __id = "getTotalScrollY.()F";
                try {
                    // The value comes straight from Java, so the managed side keeps no copy that
                    // could drift from it.
                    var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // A Register attribute on an accessor ties that accessor alone to its Java method. An
            // override of only the getter still leaves the setter routed to Java.
            [Register ("setTotalScrollY", "(F)V", "GetSetTotalScrollY_FHandler")]
            set {
                const string __id = "setTotalScrollY.(F)V";
                try {
                    // One stack slot holds the single float argument. The slot is freed when the
                    // setter returns, and the Java call has finished by then.
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Cache for the cancelFuture callback delegate.
        /// </summary>
        private static Delegate cb_cancelFuture;
#pragma warning disable 0169
        private static Delegate GetCancelFutureHandler ()
        {
            if (cb_cancelFuture == null)
                cb_cancelFuture = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CancelFuture);
            return cb_cancelFuture;
        }

        /// <summary>
        /// Lets Java calls to cancelFuture run a managed override of CancelFuture.
        /// </summary>
        static void n_CancelFuture (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.CancelFuture ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Takes no arguments and returns nothing, so the whole effect lies in the Java
        /// implementation.
        /// </summary>
        [Register ("cancelFuture", "()V", "GetCancelFutureHandler")]
        public virtual unsafe void CancelFuture ()
        {
            const string __id = "cancelFuture.()V";
            try {
                // A null argument pointer matches the empty parameter list of "()V".
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        /// <summary>
        /// Cache for the getTextWidth callback. The long name spells out the Java parameter types
        /// so that overloads would not collide.
        /// </summary>
        private static Delegate cb_getTextWidth_Landroid_graphics_Paint_Ljava_lang_String_;
#pragma warning disable 0169
        private static Delegate GetGetTextWidth_Landroid_graphics_Paint_Ljava_lang_String_Handler ()
        {
            if (cb_getTextWidth_Landroid_graphics_Paint_Ljava_lang_String_ == null)
                cb_getTextWidth_Landroid_graphics_Paint_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_I) n_GetTextWidth_Landroid_graphics_Paint_Ljava_lang_String_);
            return cb_getTextWidth_Landroid_graphics_Paint_Ljava_lang_String_;
        }

        /// <summary>
        /// Both object arguments are wrapped without taking ownership. The Paint gets its managed
        /// peer, and the Java string is copied into a new managed string before the managed method
        /// runs.
        /// </summary>
        static int n_GetTextWidth_Landroid_graphics_Paint_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_paint, IntPtr native_str)
        {
            global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Graphics.Paint paint = global::Java.Lang.Object.GetObject<global::Android.Graphics.Paint> (native_paint, JniHandleOwnership.DoNotTransfer);
            // JNIEnv.GetString produces an independent managed string, so later changes on the
            // Java side cannot affect str.
            string str = Android.Runtime.JNIEnv.GetString (native_str, JniHandleOwnership.DoNotTransfer);
            return __this.GetTextWidth (paint, str);
        }
#pragma warning restore 0169

        [Register ("getTextWidth", "(Landroid/graphics/Paint;Ljava/lang/String;)I", "GetGetTextWidth_Landroid_graphics_Paint_Ljava_lang_String_Handler")]
        public virtual unsafe int GetTextWidth (global::Android.Graphics.Paint paint, string str)
        {
            const string __id = "getTextWidth.(Landroid/graphics/Paint;Ljava/lang/String;)I";
            // NewString creates a JNI local reference. The finally block deletes it, so the local
            // reference table does not grow when this runs often or when the Java call throws.
            IntPtr native_str = JNIEnv.NewString (str);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // A null paint is sent as a null Java reference. Otherwise the Java object behind
                // the managed wrapper is passed.
                __args [0] = new JniArgumentValue (paint == null ? IntPtr.Zero : ((global::Java.Lang.Object) paint).Handle);
                __args [1] = new JniArgumentValue (native_str);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
                return __rm;
            } finally {
                JNIEnv.DeleteLocalRef (native_str);
                // Keeps the managed Paint wrapper reachable until the Java call has returned, so
                // its handle cannot be released by collection in the middle of the call.
                GC.KeepAlive (paint);
            }
        }

        /// <summary>
        /// Cache for the isCenterLabel(boolean) callback delegate.
        /// </summary>
        private static Delegate cb_isCenterLabel_Z;
#pragma warning disable 0169
        private static Delegate GetIsCenterLabel_ZHandler ()
        {
            if (cb_isCenterLabel_Z == null)
                cb_isCenterLabel_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_IsCenterLabel_Z);
            return cb_isCenterLabel_Z;
        }

        /// <summary>
        /// The Java method isCenterLabel takes a boolean and returns void, so the managed
        /// counterpart is a method with a parameter rather than a property.
        /// </summary>
        static void n_IsCenterLabel_Z (IntPtr jnienv, IntPtr native__this, bool isCenterLabel)
        {
            global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.IsCenterLabel (isCenterLabel);
        }
#pragma warning restore 0169

        [Register ("isCenterLabel", "(Z)V", "GetIsCenterLabel_ZHandler")]
        public virtual unsafe void IsCenterLabel (bool isCenterLabel)
        {
            const string __id = "isCenterLabel.(Z)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // The bool is marshalled as a JNI boolean in a single argument slot.
                __args [0] = new JniArgumentValue (isCenterLabel);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// An empty connector string and no virtual modifier mean Java cannot call into a managed
        /// override of this method.
        /// </summary>
        [Register ("onItemSelected", "()V", "")]
        public unsafe void OnItemSelected ()
        {
            const string __id = "onItemSelected.()V";
            try {
                // The nonvirtual call always runs WheelView's own Java onItemSelected, even when
                // the Java object is a subclass that overrides it.
                _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        /// <summary>
        /// Nonvirtual and without a connector. The single float is handed to Java's scrollBy(F)V
        /// unchanged.
        /// </summary>
        [Register ("scrollBy", "(F)V", "")]
        public unsafe void ScrollBy (float velocityY)
        {
            const string __id = "scrollBy.(F)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (velocityY);
                // Being nonvirtual, this always reaches WheelView's Java scrollBy and skips any
                // Java subclass override.
                _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Nonvirtual wrapper around Java's setCyclic(Z)V. Managed subclasses cannot intercept it.
        /// </summary>
        [Register ("setCyclic", "(Z)V", "")]
        public unsafe void SetCyclic (bool cyclic)
        {
            const string __id = "setCyclic.(Z)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (cyclic);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Cache for the setDividerColor callback delegate.
        /// </summary>
        private static Delegate cb_setDividerColor_I;
#pragma warning disable 0169
        private static Delegate GetSetDividerColor_IHandler ()
        {
            if (cb_setDividerColor_I == null)
                cb_setDividerColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetDividerColor_I);
            return cb_setDividerColor_I;
        }

        /// <summary>
        /// The color arrives as a raw int and is handed to the managed method without
        /// interpretation.
        /// </summary>
        static void n_SetDividerColor_I (IntPtr jnienv, IntPtr native__this, int dividerColor)
        {
            global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetDividerColor (dividerColor);
        }
#pragma warning restore 0169

        [Register ("setDividerColor", "(I)V", "GetSetDividerColor_IHandler")]
        public virtual unsafe void SetDividerColor (int dividerColor)
        {
            const string __id = "setDividerColor.(I)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (dividerColor);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Cache for the setDividerType callback, whose parameter is the nested Java enum type.
        /// </summary>
        private static Delegate cb_setDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_;
#pragma warning disable 0169
        private static Delegate GetSetDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_Handler ()
        {
            if (cb_setDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_ == null)
                cb_setDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_);
            return cb_setDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_;
        }

        /// <summary>
        /// The enum reference is wrapped as a DividerType peer without taking ownership. When Java
        /// passes null, the managed method receives null.
        /// </summary>
        static void n_SetDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dividerType)
        {
            global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.DividerType dividerType = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.DividerType> (native_dividerType, JniHandleOwnership.DoNotTransfer);
            __this.SetDividerType (dividerType);
        }
#pragma warning restore 0169

        [Register ("setDividerType", "(Lcom/renveto/widget/pickerview/contrarywind/view/WheelView$DividerType;)V", "GetSetDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_Handler")]
        public virtual unsafe void SetDividerType (global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.DividerType dividerType)
        {
            const string __id = "setDividerType.(Lcom/renveto/widget/pickerview/contrarywind/view/WheelView$DividerType;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // Sends the Java enum constant behind the wrapper, or a null reference for null.
                __args [0] = new JniArgumentValue (dividerType == null ? IntPtr.Zero : ((global::Java.Lang.Object) dividerType).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the enum wrapper reachable until the Java call has completed.
                GC.KeepAlive (dividerType);
            }
        }

        /// <summary>
        /// Cache for the setGravity callback delegate.
        /// </summary>
        private static Delegate cb_setGravity_I;
#pragma warning disable 0169
        private static Delegate GetSetGravity_IHandler ()
        {
            if (cb_setGravity_I == null)
                cb_setGravity_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetGravity_I);
            return cb_setGravity_I;
        }

        /// <summary>
        /// Java-to-managed path for setGravity. The int flags pass through untouched.
        /// </summary>
        static void n_SetGravity_I (IntPtr jnienv, IntPtr native__this, int gravity)
        {
            global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetGravity (gravity);
        }
#pragma warning restore 0169

        [Register ("setGravity", "(I)V", "GetSetGravity_IHandler")]
        public virtual unsafe void SetGravity (int gravity)
        {
            const string __id = "setGravity.(I)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (gravity);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Cache for the setIsOptions callback delegate.
        /// </summary>
        private static Delegate cb_setIsOptions_Z;
#pragma warning disable 0169
        private static Delegate GetSetIsOptions_ZHandler ()
        {
            if (cb_setIsOptions_Z == null)
                cb_setIsOptions_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetIsOptions_Z);
            return cb_setIsOptions_Z;
        }

        /// <summary>
        /// Lets Java calls to setIsOptions reach a managed override of SetIsOptions.
        /// </summary>
        static void n_SetIsOptions_Z (IntPtr jnienv, IntPtr native__this, bool options)
        {
            global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetIsOptions (options);
        }
#pragma warning restore 0169

        [Register ("setIsOptions", "(Z)V", "GetSetIsOptions_ZHandler")]
        public virtual unsafe void SetIsOptions (bool options)
        {
            const string __id = "setIsOptions.(Z)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (options);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Cache for the setLabel(String) callback delegate.
        /// </summary>
        private static Delegate cb_setLabel_Ljava_lang_String_;
#pragma warning disable 0169
        private static Delegate GetSetLabel_Ljava_lang_String_Handler ()
        {
            if (cb_setLabel_Ljava_lang_String_ == null)
                cb_setLabel_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetLabel_Ljava_lang_String_);
            return cb_setLabel_Ljava_lang_String_;
        }

        /// <summary>
        /// Copies the Java string into a managed string before the managed SetLabel runs.
        /// </summary>
        static void n_SetLabel_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_label)
        {
            global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string label = Android.Runtime.JNIEnv.GetString (native_label, JniHandleOwnership.DoNotTransfer);
            __this.SetLabel (label);
        }
#pragma warning restore 0169

        [Register ("setLabel", "(Ljava/lang/String;)V", "GetSetLabel_Ljava_lang_String_Handler")]
        public virtual unsafe void SetLabel (string label)
        {
            const string __id = "setLabel.(Ljava/lang/String;)V";
            // The local reference made here is released in the finally block, whether or not the
            // Java call succeeds.
            IntPtr native_label = JNIEnv.NewString (label);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_label);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_label);
            }
        }

        /// <summary>
        /// Cache for the setLineSpacingMultiplier callback delegate.
        /// </summary>
        private static Delegate cb_setLineSpacingMultiplier_F;
#pragma warning disable 0169
        private static Delegate GetSetLineSpacingMultiplier_FHandler ()
        {
            if (cb_setLineSpacingMultiplier_F == null)
                cb_setLineSpacingMultiplier_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_SetLineSpacingMultiplier_F);
            return cb_setLineSpacingMultiplier_F;
        }

        /// <summary>
        /// Java-to-managed path. The float multiplier passes through unchanged.
        /// </summary>
        static void n_SetLineSpacingMultiplier_F (IntPtr jnienv, IntPtr native__this, float lineSpacingMultiplier)
        {
            global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetLineSpacingMultiplier (lineSpacingMultiplier);
        }
#pragma warning restore 0169

        [Register ("setLineSpacingMultiplier", "(F)V", "GetSetLineSpacingMultiplier_FHandler")]
        public virtual unsafe void SetLineSpacingMultiplier (float lineSpacingMultiplier)
        {
            const string __id = "setLineSpacingMultiplier.(F)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (lineSpacingMultiplier);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Nonvirtual and without a connector. The ItemSelected event below calls this to attach
        /// and detach its listener object.
        /// </summary>
        [Register ("setOnItemSelectedListener", "(Lcom/renveto/widget/pickerview/contrarywind/listener/OnItemSelectedListener;)V", "")]
        public unsafe void SetOnItemSelectedListener (global::Com.Renveto.Widget.Pickerview.Contrarywind.Listener.IOnItemSelectedListener OnItemSelectedListener)
        {
            const string __id = "setOnItemSelectedListener.(Lcom/renveto/widget/pickerview/contrarywind/listener/OnItemSelectedListener;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // The listener is cast to Java.Lang.Object. A listener that implements the
                // interface without deriving from Java.Lang.Object throws InvalidCastException
                // here.
                __args [0] = new JniArgumentValue (OnItemSelectedListener == null ? IntPtr.Zero : ((global::Java.Lang.Object) OnItemSelectedListener).Handle);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the listener wrapper reachable until the Java call has returned.
                GC.KeepAlive (OnItemSelectedListener);
            }
        }

        /// <summary>
        /// Cache for the setTextColorCenter callback delegate.
        /// </summary>
        private static Delegate cb_setTextColorCenter_I;
#pragma warning disable 0169
        private static Delegate GetSetTextColorCenter_IHandler ()
        {
            if (cb_setTextColorCenter_I == null)
                cb_setTextColorCenter_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetTextColorCenter_I);
            return cb_setTextColorCenter_I;
        }

        /// <summary>
        /// Java-to-managed path for setTextColorCenter.
        /// </summary>
        static void n_SetTextColorCenter_I (IntPtr jnienv, IntPtr native__this, int textColorCenter)
        {
            global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetTextColorCenter (textColorCenter);
        }
#pragma warning restore 0169

        [Register ("setTextColorCenter", "(I)V", "GetSetTextColorCenter_IHandler")]
        public virtual unsafe void SetTextColorCenter (int textColorCenter)
        {
            const string __id = "setTextColorCenter.(I)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (textColorCenter);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Cache for the setTextColorOut callback delegate.
        /// </summary>
        private static Delegate cb_setTextColorOut_I;
#pragma warning disable 0169
        private static Delegate GetSetTextColorOut_IHandler ()
        {
            if (cb_setTextColorOut_I == null)
                cb_setTextColorOut_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetTextColorOut_I);
            return cb_setTextColorOut_I;
        }

        /// <summary>
        /// Java-to-managed path for setTextColorOut.
        /// </summary>
        static void n_SetTextColorOut_I (IntPtr jnienv, IntPtr native__this, int textColorOut)
        {
            global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetTextColorOut (textColorOut);
        }
#pragma warning restore 0169

        [Register ("setTextColorOut", "(I)V", "GetSetTextColorOut_IHandler")]
        public virtual unsafe void SetTextColorOut (int textColorOut)
        {
            const string __id = "setTextColorOut.(I)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (textColorOut);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Nonvirtual and without a connector. The float size goes straight to WheelView's Java
        /// setTextSize.
        /// </summary>
        [Register ("setTextSize", "(F)V", "")]
        public unsafe void SetTextSize (float size)
        {
            const string __id = "setTextSize.(F)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (size);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Cache for the setTextXOffset callback delegate.
        /// </summary>
        private static Delegate cb_setTextXOffset_I;
#pragma warning disable 0169
        private static Delegate GetSetTextXOffset_IHandler ()
        {
            if (cb_setTextXOffset_I == null)
                cb_setTextXOffset_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetTextXOffset_I);
            return cb_setTextXOffset_I;
        }

        /// <summary>
        /// Lets Java calls to setTextXOffset run a managed override.
        /// </summary>
        static void n_SetTextXOffset_I (IntPtr jnienv, IntPtr native__this, int textXOffset)
        {
            global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetTextXOffset (textXOffset);
        }
#pragma warning restore 0169

        [Register ("setTextXOffset", "(I)V", "GetSetTextXOffset_IHandler")]
        public virtual unsafe void SetTextXOffset (int textXOffset)
        {
            const string __id = "setTextXOffset.(I)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (textXOffset);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Nonvirtual and without a connector. A null font becomes a null Java reference.
        /// </summary>
        [Register ("setTypeface", "(Landroid/graphics/Typeface;)V", "")]
        public unsafe void SetTypeface (global::Android.Graphics.Typeface font)
        {
            const string __id = "setTypeface.(Landroid/graphics/Typeface;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (font == null ? IntPtr.Zero : ((global::Java.Lang.Object) font).Handle);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the Typeface wrapper reachable until the Java call has returned.
                GC.KeepAlive (font);
            }
        }

        /// <summary>
        /// Cache for the smoothScroll callback, whose parameter is the nested ACTION enum.
        /// </summary>
        private static Delegate cb_smoothScroll_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_ACTION_;
#pragma warning disable 0169
        private static Delegate GetSmoothScroll_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_ACTION_Handler ()
        {
            if (cb_smoothScroll_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_ACTION_ == null)
                cb_smoothScroll_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_ACTION_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SmoothScroll_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_ACTION_);
            return cb_smoothScroll_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_ACTION_;
        }

        /// <summary>
        /// Wraps the incoming enum reference as an ACTION peer without taking ownership, then calls
        /// the managed SmoothScroll virtually.
        /// </summary>
        static void n_SmoothScroll_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_ACTION_ (IntPtr jnienv, IntPtr native__this, IntPtr native_action)
        {
            global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.ACTION action = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.ACTION> (native_action, JniHandleOwnership.DoNotTransfer);
            __this.SmoothScroll (action);
        }
#pragma warning restore 0169

        [Register ("smoothScroll", "(Lcom/renveto/widget/pickerview/contrarywind/view/WheelView$ACTION;)V", "GetSmoothScroll_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_ACTION_Handler")]
        public virtual unsafe void SmoothScroll (global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.ACTION action)
        {
            const string __id = "smoothScroll.(Lcom/renveto/widget/pickerview/contrarywind/view/WheelView$ACTION;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (action == null ? IntPtr.Zero : ((global::Java.Lang.Object) action).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the ACTION wrapper reachable until Java returns.
                GC.KeepAlive (action);
            }
        }

        /// <summary>
        /// add reuses the implementor held in weak_implementor_SetOnItemSelectedListener while it
        /// is still alive. Otherwise it creates one through
        /// __CreateIOnItemSelectedListenerImplementor and registers it with
        /// SetOnItemSelectedListener. remove takes the handler off the implementor and clears the
        /// Java listener once __IsEmpty reports that no handlers remain. For example, adding
        /// handlers A and B makes one Java call with one implementor. Removing A leaves the
        /// listener in place, and removing B sets it to null.
        /// </summary>
        public event EventHandler<Com.Renveto.Widget.Pickerview.Contrarywind.Listener.ItemSelectedEventArgs> ItemSelected {
            add { global::Java.Interop.EventHelper.AddEventHandler<Com.Renveto.Widget.Pickerview.Contrarywind.Listener.IOnItemSelectedListener, Com.Renveto.Widget.Pickerview.Contrarywind.Listener.IOnItemSelectedListenerImplementor>(ref weak_implementor_SetOnItemSelectedListener, __CreateIOnItemSelectedListenerImplementor, SetOnItemSelectedListener, (__h) => __h.Handler += value); }
            remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Renveto.Widget.Pickerview.Contrarywind.Listener.IOnItemSelectedListener, global::Com.Renveto.Widget.Pickerview.Contrarywind.Listener.IOnItemSelectedListenerImplementor>(ref weak_implementor_SetOnItemSelectedListener, global::Com.Renveto.Widget.Pickerview.Contrarywind.Listener.IOnItemSelectedListenerImplementor.__IsEmpty, __v => SetOnItemSelectedListener (null), (__h) => __h.Handler -= value); }
        }

        /// <summary>
        /// Weak reference to the current implementor, so this field alone does not keep it alive.
        /// Once it is collected, the next add builds a new implementor.
        /// </summary>
        System.WeakReference weak_implementor_SetOnItemSelectedListener;

        /// <summary>
        /// Factory passed to EventHelper. It hands this view to the implementor so that raised
        /// events can report it as their sender.
        /// </summary>
        Com.Renveto.Widget.Pickerview.Contrarywind.Listener.IOnItemSelectedListenerImplementor __CreateIOnItemSelectedListenerImplementor ()
        {
            return new Com.Renveto.Widget.Pickerview.Contrarywind.Listener.IOnItemSelectedListenerImplementor (this);
        }
#pragma warning disable 0649
        /// <summary>
        /// One peer-member table for the WheelView Java class. Every wrapper above resolves its
        /// method IDs through it by the "name.signature" strings. The nested enums keep their own
        /// tables.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/pickerview/contrarywind/view/WheelView", typeof (WheelView));
#pragma warning restore 0649

        /// <summary>
        /// JNI handle of the Java class object that _members resolved.
        /// </summary>
        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Gives the Java.Interop runtime the member table to use for this type.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType tell the runtime which Java class and managed type this
        /// wrapper matches. They are the reference point for choosing between virtual and
        /// nonvirtual calls on subclasses.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }
        /// <summary>
        /// Wraps a Java enum. The managed class is sealed and has no public constructor, so
        /// instances come only from the static properties, ValueOf, Values or the runtime.
        /// </summary>
        [global::Android.Runtime.Register ("com/renveto/widget/pickerview/contrarywind/view/WheelView$ACTION", DoNotGenerateAcw=true)]
        public sealed class ACTION : global::Java.Lang.Enum {
            /// <summary>
            /// The enum has its own member table, keyed by its JNI name with the $ separator.
            /// </summary>
            static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/pickerview/contrarywind/view/WheelView$ACTION", typeof (global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.ACTION));

            internal static IntPtr class_ref {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get { return _members; }
            }

            protected override IntPtr ThresholdClass {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Used by the runtime to wrap an existing Java enum reference. The transfer flag
            /// decides whether this wrapper takes over that reference.
            /// </summary>
            internal ACTION (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            [global::Android.Runtime.Register ("CLICK")]
            public static global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.ACTION Click {
                get {
                    return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.ACTION> (_members.StaticFields.GetObjectValue ("CLICK.Lcom/renveto/widget/pickerview/contrarywind/view/WheelView$ACTION;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            [global::Android.Runtime.Register ("DAGGLE")]
            public static global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.ACTION Daggle {
                get {
                    return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.ACTION> (_members.StaticFields.GetObjectValue ("DAGGLE.Lcom/renveto/widget/pickerview/contrarywind/view/WheelView$ACTION;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            [global::Android.Runtime.Register ("FLING")]
            public static global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.ACTION Fling {
                get {
                    return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.ACTION> (_members.StaticFields.GetObjectValue ("FLING.Lcom/renveto/widget/pickerview/contrarywind/view/WheelView$ACTION;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            [global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/renveto/widget/pickerview/contrarywind/view/WheelView$ACTION;", "")]
            public static unsafe global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.ACTION ValueOf (string name)
            {
                const string __id = "valueOf.(Ljava/lang/String;)Lcom/renveto/widget/pickerview/contrarywind/view/WheelView$ACTION;";
                // The name becomes a temporary Java string, which is freed in the finally block.
                IntPtr native_name = JNIEnv.NewString (name);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_name);
                    var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
                    // The returned local reference is handed to the wrapper through
                    // TransferLocalRef, so it is not leaked.
                    return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.ACTION> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_name);
                }
            }

            [global::Android.Runtime.Register ("values", "()[Lcom/renveto/widget/pickerview/contrarywind/view/WheelView$ACTION;", "")]
            public static unsafe global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.ACTION[] Values ()
            {
                const string __id = "values.()[Lcom/renveto/widget/pickerview/contrarywind/view/WheelView$ACTION;";
                try {
                    var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
                    // GetArray copies the Java array into a managed ACTION[] and takes ownership
                    // of the array's local reference.
                    return (global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.ACTION[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.ACTION));
                } finally {
                }
            }

        }
        /// <summary>
        /// Wraps the Java DividerType enum in the same way as ACTION. Instances come from its
        /// static properties, ValueOf or Values.
        /// </summary>
        [global::Android.Runtime.Register ("com/renveto/widget/pickerview/contrarywind/view/WheelView$DividerType", DoNotGenerateAcw=true)]
        public sealed class DividerType : global::Java.Lang.Enum {
            /// <summary>
            /// Separate member table for the DividerType Java class.
            /// </summary>
            static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/pickerview/contrarywind/view/WheelView$DividerType", typeof (global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.DividerType));

            internal static IntPtr class_ref {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get { return _members; }
            }

            protected override IntPtr ThresholdClass {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// For the runtime only: it wraps an existing Java enum reference.
            /// </summary>
            internal DividerType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            [global::Android.Runtime.Register ("FILL")]
            public static global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.DividerType Fill {
                get {
                    return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.DividerType> (_members.StaticFields.GetObjectValue ("FILL.Lcom/renveto/widget/pickerview/contrarywind/view/WheelView$DividerType;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            [global::Android.Runtime.Register ("WRAP")]
            public static global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.DividerType Wrap {
                get {
                    return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.DividerType> (_members.StaticFields.GetObjectValue ("WRAP.Lcom/renveto/widget/pickerview/contrarywind/view/WheelView$DividerType;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            [global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/renveto/widget/pickerview/contrarywind/view/WheelView$DividerType;", "")]
            public static unsafe global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.DividerType ValueOf (string name)
            {
                const string __id = "valueOf.(Ljava/lang/String;)Lcom/renveto/widget/pickerview/contrarywind/view/WheelView$DividerType;";
                // Temporary Java string for the name, deleted in the finally block.
                IntPtr native_name = JNIEnv.NewString (name);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_name);
                    var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.DividerType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_name);
                }
            }

            [global::Android.Runtime.Register ("values", "()[Lcom/renveto/widget/pickerview/contrarywind/view/WheelView$DividerType;", "")]
            public static unsafe global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.DividerType[] Values ()
            {
                const string __id = "values.()[Lcom/renveto/widget/pickerview/contrarywind/view/WheelView$DividerType;";
                try {
                    var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
                    // The JNI array's local reference is handed to GetArray, which copies the
                    // elements into a managed DividerType[].
                    return (global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.DividerType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.DividerType));
                } finally {
                }
            }

        }

        // This extra contructor is added to support the Activator.CreateInstance (javaReference, jniHandleOwnership) constructor call.
        protected WheelView (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// The base call passes IntPtr.Zero so that no Java object is attached yet. This
        /// constructor creates the Java WheelView itself.
        /// </summary>
        [global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
        public unsafe WheelView (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Handle is already set when this managed object is being created for a Java instance
            // that already exists. Returning here avoids creating a second Java object.
            if (Handle != IntPtr.Zero)
                return;

            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null context is passed to the Java constructor as a null reference.
                __args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
                // GetType() rather than typeof(WheelView) lets a managed subclass instantiate its
                // own Java class. In that case the Java object is only allocated here, and its
                // constructor runs in FinishCreateInstance.
                var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
                // The handle must be set before FinishCreateInstance. Otherwise callbacks made
                // from the Java constructor into managed overrides could not find this peer.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
            } finally {
                // Keeps the context wrapper reachable until the Java constructor has finished.
                GC.KeepAlive (context);
            }
        }

        [global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
        public unsafe WheelView (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Skips creation when a Java instance is already attached, as in the single-argument
            // constructor.
            if (Handle != IntPtr.Zero)
                return;

            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
                __args [1] = new JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
                // The signature string here must match the one passed to FinishCreateInstance, so
                // both calls target the same Java constructor.
                var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", this, __args);
            } finally {
                // Both wrappers stay reachable until the Java constructor returns.
                GC.KeepAlive (context);
                GC.KeepAlive (attrs);
            }
        }

        /// <summary>
        /// Nonvirtual and without connectors, so managed subclasses cannot intercept adapter reads
        /// or writes from Java.
        /// </summary>
        public unsafe global::Com.Renveto.Widget.Pickerview.Contrarywind.Adapter.IWheelAdapter Adapter {
            [global::Android.Runtime.Register ("getAdapter", "()Lcom/renveto/widget/pickerview/contrarywind/adapter/WheelAdapter;", "")]
            get  {
                const string __id = "getAdapter.()Lcom/renveto/widget/pickerview/contrarywind/adapter/WheelAdapter;";
                try {
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
                    // Wraps the returned Java object as IWheelAdapter and takes over its local
                    // reference. A null Java result comes back as null.
                    return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.Adapter.IWheelAdapter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
            [global::Android.Runtime.Register ("setAdapter", "(Lcom/renveto/widget/pickerview/contrarywind/adapter/WheelAdapter;)V", "")]
            set  {
                const string __id = "setAdapter.(Lcom/renveto/widget/pickerview/contrarywind/adapter/WheelAdapter;)V";
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    // A non-null adapter must derive from Java.Lang.Object, or this cast throws
                    // InvalidCastException.
                    __args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
                    _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
                } finally {
                    // Keeps the adapter wrapper reachable until setAdapter returns.
                    GC.KeepAlive (value);
                }
            }
        }

        /// <summary>
        /// Selected index held by the Java view. Nothing is cached on the managed side.
        /// </summary>
        public unsafe int CurrentItem {
            [global::Android.Runtime.Register ("getCurrentItem", "()I", "")]
            get  {
                const string __id = "getCurrentItem.()I";
                try {
                    // Every read asks Java, so it reflects any change made on the Java side, such
                    // as scrolling.
                    var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            [global::Android.Runtime.Register ("setCurrentItem", "(I)V", "")]
            set  {
                const string __id = "setCurrentItem.(I)V";
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    // The index is forwarded as is. The managed side checks no bounds against
                    // ItemsCount, so values out of range are left to the Java setCurrentItem.
                    __args [0] = new JniArgumentValue (value);
                    _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

    }
}
