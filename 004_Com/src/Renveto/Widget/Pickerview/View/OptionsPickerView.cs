/*
 * Exposes a Java options picker view to C# through JNI. Each public instance method turns its
 * arguments into JNI values, calls the Java method of the same name on the peer object through the
 * shared _members table, and frees any local references it made. For calls coming from Java, each
 * static Get...Handler builds and caches a delegate around an n_ method. That method turns the raw
 * handles back into managed objects and calls the virtual managed method, so a managed subclass
 * override runs when Java calls into it. The public constructor creates the Java peer, and the
 * protected one wraps a peer that already exists.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renveto.Widget.Pickerview.View
{
    
    /// <summary>
    /// DoNotGenerateAcw=true stops the build from creating a Java wrapper class for this type,
    /// because the Java class it binds already exists under the registered name.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute("com/renveto/widget/pickerview/view/OptionsPickerView", DoNotGenerateAcw=true)]
    public class OptionsPickerView : global::Com.Renveto.Widget.Pickerview.View.BasePickerView, global::Android.Views.View.IOnClickListener {
        /// <summary>
        /// Each cb_ field caches the marshalling delegate for one Java method. It stays null until
        /// its Get...Handler is first asked for it, and after that the same delegate is reused.
        /// </summary>
        static Delegate cb_onClick_Landroid_view_View_;
        static Delegate cb_returnData;
        static Delegate cb_setPicker_Ljava_util_List_;
        static Delegate cb_setPicker_Ljava_util_List_Ljava_util_List_;
        static Delegate cb_setPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_;
        static Delegate cb_setTitleText_Ljava_lang_String_;

        /// <summary>
        /// Hides the base class_ref so that code inside this type resolves the JNI class handle of
        /// this Java class, not the base picker's class.
        /// </summary>
        internal new static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType tell the runtime where this binding's hierarchy level
        /// stops. Invocations use them to tell whether the object is exactly this type or a managed
        /// subclass of it.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// These are further delegate caches for the selection, multi-list and string-pair methods,
        /// filled lazily like the ones above.
        /// </summary>
        static Delegate cb_setNPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_;
        static Delegate cb_setSelectOptions_I;
        static Delegate cb_setSelectOptions_II;
        static Delegate cb_setSelectOptions_III;
        static Delegate cb_setPickerString_Ljava_util_List_Ljava_util_List_;

        /// <summary>
        /// Gives base-class binding code this type's member table, so its lookups use this Java
        /// class.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// The runtime uses this constructor to wrap a Java object that already exists. transfer
        /// says whether the wrapper takes ownership of javaReference or leaves the caller's
        /// reference alone.
        /// </summary>
        protected OptionsPickerView (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

        [global::Android.Runtime.RegisterAttribute (".ctor", "(Lcom/renveto/widget/pickerview/configure/PickerOptions;)V", "")]
        public unsafe OptionsPickerView (global::Com.Renveto.Widget.Pickerview.Configure.PickerOptions pickerOptions) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero Handle means a peer is already attached, for example when a subclass
            // constructor has run first. Creating a second Java object would orphan that peer, so
            // construction stops here.
            if (Handle != IntPtr.Zero)
                return;

            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null pickerOptions is passed to Java as a null reference, not as an error.
                __args [0] = new JniArgumentValue ((pickerOptions == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pickerOptions).Handle);
                // Creation happens in two steps. StartCreateInstance allocates the Java object for
                // the runtime type from GetType(), so a managed subclass gets its own Java
                // counterpart. SetHandle then binds it to this wrapper before FinishCreateInstance
                // runs the Java constructor, which lets any callbacks made during construction
                // find this managed object.
                var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/renveto/widget/pickerview/configure/PickerOptions;)V", GetType (), __args);
                SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Lcom/renveto/widget/pickerview/configure/PickerOptions;)V", this, __args);
            } finally {
                // Keeps pickerOptions reachable until the Java constructor has returned. Otherwise
                // it could be collected while Java still uses its handle.
                global::System.GC.KeepAlive (pickerOptions);
            }
        }


        /// <summary>
        /// Static helper that runs the Java method with a color int and a float array, then returns
        /// the resulting drawable as a managed wrapper.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute ("createRectangleDrawable", "(I[F)Landroid/graphics/drawable/GradientDrawable;", "")]
        public unsafe static global::Android.Graphics.Drawables.GradientDrawable CreateRectangleDrawable (int color, float[] radius)
        {
            // Copies the managed radius values into a new Java float array. That array is a local
            // reference, which the finally block releases.
            IntPtr native_radius = global::Android.Runtime.JNIEnv.NewArray (radius);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (color);
                __args [1] = new JniArgumentValue (native_radius);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("createRectangleDrawable.(I[F)Landroid/graphics/drawable/GradientDrawable;", __args);
                // TransferLocalRef hands the returned local reference to the wrapper, so it is not
                // deleted separately here.
                return global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.GradientDrawable> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            } finally {
                // The guard skips the copy-back and the release when radius is null. When it is
                // not null, any changes Java made to the array elements are copied back into the
                // caller's radius array before the Java array is released.
                if (radius != null) {
                    global::Android.Runtime.JNIEnv.CopyArray (native_radius, radius);
                    global::Android.Runtime.JNIEnv.DeleteLocalRef (native_radius);
                }
                global::System.GC.KeepAlive (radius);
            }
        }

        /// <summary>
        /// The Register attribute on OnClick names this method as its connector. The runtime calls
        /// it when registering natives and gets back one delegate that wraps n_OnClick.
        /// </summary>
        static Delegate GetOnClick_Landroid_view_View_Handler ()
        {
            if (cb_onClick_Landroid_view_View_ == null)
                cb_onClick_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnClick_Landroid_view_View_);
            return cb_onClick_Landroid_view_View_;
        }

        /// <summary>
        /// Entry point when Java calls onClick on the peer. The handles belong to the JNI call
        /// frame, so DoNotTransfer wraps them without taking ownership.
        /// </summary>
        static void n_OnClick_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_v)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.OptionsPickerView> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            var v = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_v, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // Goes through the virtual OnClick, so a managed override runs instead of the plain
            // Java call.
            __this.OnClick (v);
        }

        /// <summary>
        /// Binds the Java name and signature to this method. The third argument is the name of the
        /// handler that supplies the Java-to-managed delegate.
        /// </summary>
        [global::Android.Runtime.Register ("onClick", "(Landroid/view/View;)V", "GetOnClick_Landroid_view_View_Handler")]
        public unsafe virtual void OnClick (global::Android.Views.View v)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null view is sent to Java as a null reference.
                __args [0] = new JniArgumentValue ((v == null) ? IntPtr.Zero : ((global::Java.Lang.Object) v).Handle);
                // InvokeVirtualVoidMethod checks the runtime type. For an instance of exactly this
                // type it makes a normal virtual Java call. For a managed subclass it calls this
                // class's Java implementation nonvirtually, so a base call from an override does
                // not loop back into the override.
                _members.InstanceMethods.InvokeVirtualVoidMethod ("onClick.(Landroid/view/View;)V", this, __args);
            } finally {
                global::System.GC.KeepAlive (v);
            }
        }

        /// <summary>
        /// Same lazy caching as the other handlers, for the no-argument returnData method.
        /// </summary>
        static Delegate GetReturnDataHandler ()
        {
            if (cb_returnData == null)
                cb_returnData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ReturnData);
            return cb_returnData;
        }

        /// <summary>
        /// Called from Java. It finds the managed wrapper for the peer and runs the possibly
        /// overridden ReturnData.
        /// </summary>
        static void n_ReturnData (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.OptionsPickerView> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.ReturnData ();
        }

        [global::Android.Runtime.Register ("returnData", "()V", "GetReturnDataHandler")]
        public unsafe virtual void ReturnData ()
        {
            // The method takes no arguments, so a null argument pointer is passed.
            _members.InstanceMethods.InvokeVirtualVoidMethod ("returnData.()V", this, null);
        }

        /// <summary>
        /// Lazily creates the delegate that lets Java's setNPicker reach the managed override.
        /// </summary>
        static Delegate GetSetNPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_Handler ()
        {
            if (cb_setNPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_ == null)
                cb_setNPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_SetNPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_);
            return cb_setNPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_;
        }

        /// <summary>
        /// Wraps each incoming Java list as a managed IList&lt;string&gt; without taking ownership,
        /// then forwards all three to SetNPicker.
        /// </summary>
        static void n_SetNPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_options1Items, IntPtr native_options2Items, IntPtr native_options3Items)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.OptionsPickerView> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            System.Collections.Generic.IList<string> options1Items = global::Android.Runtime.JavaList<string>.FromJniHandle (native_options1Items, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            System.Collections.Generic.IList<string> options2Items = global::Android.Runtime.JavaList<string>.FromJniHandle (native_options2Items, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            System.Collections.Generic.IList<string> options3Items = global::Android.Runtime.JavaList<string>.FromJniHandle (native_options3Items, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.SetNPicker (options1Items, options2Items, options3Items);
        }

        /// <summary>
        /// Takes three independent flat string lists. Unlike the three-argument SetPicker, none of
        /// them is nested by the selection in the previous column.
        /// </summary>
        [global::Android.Runtime.Register ("setNPicker", "(Ljava/util/List;Ljava/util/List;Ljava/util/List;)V", "GetSetNPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_Handler")]
        public unsafe virtual void SetNPicker (System.Collections.Generic.IList<string> options1Items, System.Collections.Generic.IList<string> options2Items, System.Collections.Generic.IList<string> options3Items)
        {
            // Each ToLocalJniHandle call produces a Java list holding the items, as a local
            // reference. All three are created before the try block, so each is released in
            // finally once the call returns.
            IntPtr native_options1Items = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (options1Items);
            IntPtr native_options2Items = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (options2Items);
            IntPtr native_options3Items = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (options3Items);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_options1Items);
                __args [1] = new JniArgumentValue (native_options2Items);
                __args [2] = new JniArgumentValue (native_options3Items);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("setNPicker.(Ljava/util/List;Ljava/util/List;Ljava/util/List;)V", this, __args);
            } finally {
                // The local references are deleted even if the Java call throws. Without this,
                // repeated calls would use up the JNI local reference table.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_options1Items);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_options2Items);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_options3Items);
                // KeepAlive holds the managed lists until after the Java call. A list that is
                // itself a wrapper of a Java list must not be finalized while its handle is in
                // use.
                global::System.GC.KeepAlive (options1Items);
                global::System.GC.KeepAlive (options2Items);
                global::System.GC.KeepAlive (options3Items);
            }
        }

        /// <summary>
        /// Lazily creates the delegate for the one-list setPicker overload.
        /// </summary>
        static Delegate GetSetPicker_Ljava_util_List_Handler ()
        {
            if (cb_setPicker_Ljava_util_List_ == null)
                cb_setPicker_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetPicker_Ljava_util_List_);
            return cb_setPicker_Ljava_util_List_;
        }

        /// <summary>
        /// Wraps the borrowed Java list and forwards it to the single-column SetPicker.
        /// </summary>
        static void n_SetPicker_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_optionsItems)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.OptionsPickerView> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            System.Collections.Generic.IList<string> optionsItems = global::Android.Runtime.JavaList<string>.FromJniHandle (native_optionsItems, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.SetPicker (optionsItems);
        }

        /// <summary>
        /// Single-column picker: one flat list of entries.
        /// </summary>
        [global::Android.Runtime.Register ("setPicker", "(Ljava/util/List;)V", "GetSetPicker_Ljava_util_List_Handler")]
        public unsafe virtual void SetPicker (System.Collections.Generic.IList<string> optionsItems)
        {
            // Converts the items to a Java list local reference, which the finally block releases.
            IntPtr native_optionsItems = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (optionsItems);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_optionsItems);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("setPicker.(Ljava/util/List;)V", this, __args);
            } finally {
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_optionsItems);
                global::System.GC.KeepAlive (optionsItems);
            }
        }

        /// <summary>
        /// Lazily creates the delegate for the two-list setPicker overload.
        /// </summary>
        static Delegate GetSetPicker_Ljava_util_List_Ljava_util_List_Handler ()
        {
            if (cb_setPicker_Ljava_util_List_Ljava_util_List_ == null)
                cb_setPicker_Ljava_util_List_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_SetPicker_Ljava_util_List_Ljava_util_List_);
            return cb_setPicker_Ljava_util_List_Ljava_util_List_;
        }

        /// <summary>
        /// The second list is read as a list of lists, and each inner list matches one entry of the
        /// first list.
        /// </summary>
        static void n_SetPicker_Ljava_util_List_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_options1Items, IntPtr native_options2Items)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.OptionsPickerView> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            System.Collections.Generic.IList<string> options1Items = global::Android.Runtime.JavaList<string>.FromJniHandle (native_options1Items, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // The outer Java list is wrapped as IList<IList<string>>. Its elements are Java lists,
            // so they are exposed as nested lists rather than flattened.
            System.Collections.Generic.IList<System.Collections.Generic.IList<string>> options2Items = global::Android.Runtime.JavaList<System.Collections.Generic.IList<string>>.FromJniHandle (native_options2Items, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.SetPicker (options1Items, options2Items);
        }

        /// <summary>
        /// Two linked columns. options2Items[i] holds the second-column choices for
        /// options1Items[i]. For example, first ["A","B"] and second [["a1","a2"],["b1"]] shows a1
        /// and a2 when A is selected.
        /// </summary>
        [global::Android.Runtime.Register ("setPicker", "(Ljava/util/List;Ljava/util/List;)V", "GetSetPicker_Ljava_util_List_Ljava_util_List_Handler")]
        public unsafe virtual void SetPicker (System.Collections.Generic.IList<string> options1Items, System.Collections.Generic.IList<System.Collections.Generic.IList<string>> options2Items)
        {
            IntPtr native_options1Items = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (options1Items);
            // The nested managed lists become one Java list whose elements are Java lists.
            IntPtr native_options2Items = global::Android.Runtime.JavaList<System.Collections.Generic.IList<string>>.ToLocalJniHandle (options2Items);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_options1Items);
                __args [1] = new JniArgumentValue (native_options2Items);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("setPicker.(Ljava/util/List;Ljava/util/List;)V", this, __args);
            } finally {
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_options1Items);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_options2Items);
                global::System.GC.KeepAlive (options1Items);
                global::System.GC.KeepAlive (options2Items);
            }
        }

        /// <summary>
        /// Lazily creates the delegate for the three-list setPicker overload, which has the same
        /// JNI signature as setNPicker but a different Java name.
        /// </summary>
        static Delegate GetSetPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_Handler ()
        {
            if (cb_setPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_ == null)
                cb_setPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_SetPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_);
            return cb_setPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_;
        }

        /// <summary>
        /// The three arguments arrive with depths one, two and three, and each is wrapped as a
        /// managed list of that depth.
        /// </summary>
        static void n_SetPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_options1Items, IntPtr native_options2Items, IntPtr native_options3Items)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.OptionsPickerView> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            System.Collections.Generic.IList<string> options1Items = global::Android.Runtime.JavaList<string>.FromJniHandle (native_options1Items, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            System.Collections.Generic.IList<System.Collections.Generic.IList<string>> options2Items = global::Android.Runtime.JavaList<System.Collections.Generic.IList<string>>.FromJniHandle (native_options2Items, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            System.Collections.Generic.IList<System.Collections.Generic.IList<System.Collections.Generic.IList<string>>> options3Items = global::Android.Runtime.JavaList<System.Collections.Generic.IList<System.Collections.Generic.IList<string>>>.FromJniHandle (native_options3Items, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.SetPicker (options1Items, options2Items, options3Items);
        }

        /// <summary>
        /// Three linked columns. options2Items[i] lists the second-column items under first item i,
        /// and options3Items[i][j] lists the third-column items under the pair (i, j). Java
        /// generics are erased, so the JNI signature is only List three times, and the nesting
        /// exists in the managed types alone.
        /// </summary>
        [global::Android.Runtime.Register ("setPicker", "(Ljava/util/List;Ljava/util/List;Ljava/util/List;)V", "GetSetPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_Handler")]
        public unsafe virtual void SetPicker (System.Collections.Generic.IList<string> options1Items, System.Collections.Generic.IList<System.Collections.Generic.IList<string>> options2Items, System.Collections.Generic.IList<System.Collections.Generic.IList<System.Collections.Generic.IList<string>>> options3Items)
        {
            IntPtr native_options1Items = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (options1Items);
            IntPtr native_options2Items = global::Android.Runtime.JavaList<System.Collections.Generic.IList<string>>.ToLocalJniHandle (options2Items);
            // The triply nested list is converted into nested Java lists, held as one local
            // reference.
            IntPtr native_options3Items = global::Android.Runtime.JavaList<System.Collections.Generic.IList<System.Collections.Generic.IList<string>>>.ToLocalJniHandle (options3Items);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_options1Items);
                __args [1] = new JniArgumentValue (native_options2Items);
                __args [2] = new JniArgumentValue (native_options3Items);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("setPicker.(Ljava/util/List;Ljava/util/List;Ljava/util/List;)V", this, __args);
            } finally {
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_options1Items);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_options2Items);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_options3Items);
                global::System.GC.KeepAlive (options1Items);
                global::System.GC.KeepAlive (options2Items);
                global::System.GC.KeepAlive (options3Items);
            }
        }

        /// <summary>
        /// Lazily creates the delegate for setPickerString.
        /// </summary>
        static Delegate GetSetPickerString_Ljava_util_List_Ljava_util_List_Handler ()
        {
            if (cb_setPickerString_Ljava_util_List_Ljava_util_List_ == null)
                cb_setPickerString_Ljava_util_List_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_SetPickerString_Ljava_util_List_Ljava_util_List_);
            return cb_setPickerString_Ljava_util_List_Ljava_util_List_;
        }

        /// <summary>
        /// Both incoming lists are plain string lists, wrapped without taking ownership.
        /// </summary>
        static void n_SetPickerString_Ljava_util_List_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_options1Items, IntPtr native_options2Items)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.OptionsPickerView> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            System.Collections.Generic.IList<string> options1Items = global::Android.Runtime.JavaList<string>.FromJniHandle (native_options1Items, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            System.Collections.Generic.IList<string> options2Items = global::Android.Runtime.JavaList<string>.FromJniHandle (native_options2Items, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.SetPickerString (options1Items, options2Items);
        }

        /// <summary>
        /// Takes two flat string lists under a separate Java name. Because the name differs, this
        /// call is not resolved against the nested two-list setPicker overload.
        /// </summary>
        [global::Android.Runtime.Register ("setPickerString", "(Ljava/util/List;Ljava/util/List;)V", "GetSetPickerString_Ljava_util_List_Ljava_util_List_Handler")]
        public unsafe virtual void SetPickerString (System.Collections.Generic.IList<string> options1Items, System.Collections.Generic.IList<string> options2Items)
        {
            // Both lists are converted before the try block, and both local references are deleted
            // in finally.
            IntPtr native_options1Items = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (options1Items);
            IntPtr native_options2Items = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (options2Items);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_options1Items);
                __args [1] = new JniArgumentValue (native_options2Items);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("setPickerString.(Ljava/util/List;Ljava/util/List;)V", this, __args);
            } finally {
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_options1Items);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_options2Items);
                global::System.GC.KeepAlive (options1Items);
                global::System.GC.KeepAlive (options2Items);
            }
        }

        /// <summary>
        /// Lazily creates the delegate for the one-index setSelectOptions.
        /// </summary>
        static Delegate GetSetSelectOptions_IHandler ()
        {
            if (cb_setSelectOptions_I == null)
                cb_setSelectOptions_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetSelectOptions_I);
            return cb_setSelectOptions_I;
        }

        /// <summary>
        /// The int index needs no unwrapping and is forwarded as it is.
        /// </summary>
        static void n_SetSelectOptions_I (IntPtr jnienv, IntPtr native__this, int option1)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.OptionsPickerView> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.SetSelectOptions (option1);
        }

        /// <summary>
        /// Chooses the selected entry of the first column by index. The value is passed to Java
        /// unchecked, so the Java side alone decides what happens with an index out of range.
        /// </summary>
        [global::Android.Runtime.Register ("setSelectOptions", "(I)V", "GetSetSelectOptions_IHandler")]
        public unsafe virtual void SetSelectOptions (int option1)
        {
            // Primitive arguments go straight into the argument block, with no references to
            // release, so no try/finally is needed.
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (option1);
            _members.InstanceMethods.InvokeVirtualVoidMethod ("setSelectOptions.(I)V", this, __args);
        }

        /// <summary>
        /// Lazily creates the delegate for the two-index overload.
        /// </summary>
        static Delegate GetSetSelectOptions_IIHandler ()
        {
            if (cb_setSelectOptions_II == null)
                cb_setSelectOptions_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_V) n_SetSelectOptions_II);
            return cb_setSelectOptions_II;
        }

        /// <summary>
        /// Forwards both indexes to the virtual managed overload.
        /// </summary>
        static void n_SetSelectOptions_II (IntPtr jnienv, IntPtr native__this, int option1, int option2)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.OptionsPickerView> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.SetSelectOptions (option1, option2);
        }

        /// <summary>
        /// Selects by first and second column index, in the same order as the lists passed to
        /// SetPicker.
        /// </summary>
        [global::Android.Runtime.Register ("setSelectOptions", "(II)V", "GetSetSelectOptions_IIHandler")]
        public unsafe virtual void SetSelectOptions (int option1, int option2)
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue (option1);
            __args [1] = new JniArgumentValue (option2);
            _members.InstanceMethods.InvokeVirtualVoidMethod ("setSelectOptions.(II)V", this, __args);
        }

        /// <summary>
        /// Lazily creates the delegate for the three-index overload.
        /// </summary>
        static Delegate GetSetSelectOptions_IIIHandler ()
        {
            if (cb_setSelectOptions_III == null)
                cb_setSelectOptions_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIII_V) n_SetSelectOptions_III);
            return cb_setSelectOptions_III;
        }

        /// <summary>
        /// Forwards all three indexes to the virtual managed overload.
        /// </summary>
        static void n_SetSelectOptions_III (IntPtr jnienv, IntPtr native__this, int option1, int option2, int option3)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.OptionsPickerView> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.SetSelectOptions (option1, option2, option3);
        }

        /// <summary>
        /// Three-column selection. option3 indexes the third-column list picked out by option1 and
        /// option2.
        /// </summary>
        [global::Android.Runtime.Register ("setSelectOptions", "(III)V", "GetSetSelectOptions_IIIHandler")]
        public unsafe virtual void SetSelectOptions (int option1, int option2, int option3)
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue [3];
            __args [0] = new JniArgumentValue (option1);
            __args [1] = new JniArgumentValue (option2);
            __args [2] = new JniArgumentValue (option3);
            _members.InstanceMethods.InvokeVirtualVoidMethod ("setSelectOptions.(III)V", this, __args);
        }

        /// <summary>
        /// Lazily creates the delegate for setTitleText.
        /// </summary>
        static Delegate GetSetTitleText_Ljava_lang_String_Handler ()
        {
            if (cb_setTitleText_Ljava_lang_String_ == null)
                cb_setTitleText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTitleText_Ljava_lang_String_);
            return cb_setTitleText_Ljava_lang_String_;
        }

        /// <summary>
        /// Called from Java with a string handle, which is converted to a managed string before
        /// dispatch.
        /// </summary>
        static void n_SetTitleText_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_text)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.OptionsPickerView> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // GetString copies the Java string's contents into a managed string and leaves the
            // borrowed handle alone.
            string text = global::Android.Runtime.JNIEnv.GetString (native_text, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.SetTitleText (text);
        }
     
        /// <summary>
        /// Sets the picker's title text through the Java method.
        /// </summary>
        [global::Android.Runtime.Register ("setTitleText", "(Ljava/lang/String;)V", "GetSetTitleText_Ljava_lang_String_Handler")]
        public unsafe virtual void SetTitleText (string text)
        {
            // NewString creates a Java string local reference from text, and the finally block
            // deletes it after the call. A managed string owns no Java peer, so no KeepAlive is
            // needed.
            IntPtr native_text = global::Android.Runtime.JNIEnv.NewString (text);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_text);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("setTitleText.(Ljava/lang/String;)V", this, __args);
            } finally {
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_text);
            }
        }
        /// <summary>
        /// Static member table shared by every instance and static call in this class. It binds the
        /// Java class name to this managed type, and methods are looked up by "name.signature"
        /// strings. It is the only static field with an initializer, so it is set before any member
        /// that uses it can run.
        /// </summary>
        private static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/pickerview/view/OptionsPickerView", typeof (OptionsPickerView));
    }
}
