/*
 * Wraps a Java LinearLayout subclass, registered under the path in the Register attribute, so C#
 * code can drive it through JNI. Each public method packs its arguments into a stack-allocated
 * JniArgumentValue array, turning reference arguments into JNI handles. It then calls the Java
 * method named in its __id string through the shared _members table and releases any temporary
 * local references in a finally block. The calls also run the other way: each Java method has a
 * cached delegate field, a lazy Get...Handler factory and an n_ callback, so a call arriving from
 * Java reaches the managed virtual method and any override of it. The OptionsSelectChange event
 * turns the one Java listener slot into multicast .NET handlers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Renveto.Widget.Pickerview.View {
	/// <java-name>
	/// com/renveto/widget/pickerview/view/RENVETOPickerViewNT
	/// </java-name>
	[Register ("com/renveto/widget/pickerview/view/RENVETOPickerViewNT", DoNotGenerateAcw=true)]
	public class RENVETOPickerViewNT : global::Android.Widget.LinearLayout {
		/// <summary>
		/// Shared by every instance and member of this class. It resolves the Java class from the
		/// path string and caches JNI method IDs by their __id keys, so each lookup happens once.
		/// The typeof argument records which managed type is the peer for that Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/pickerview/view/RENVETOPickerViewNT", typeof (RENVETOPickerViewNT));

		/// <summary>
		/// Raw JNI handle of the Java class, read from the same cached type reference that _members
		/// holds.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object machinery this class's member table, so calls made
		/// through the base type resolve against this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this lets the runtime tell this class apart from a managed
		/// subclass when it picks how to dispatch a call to Java.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type registered in _members; a subclass instance has a different GetType()
		/// from this value.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one. The runtime uses this
		/// path when GetObject in the n_ callbacks needs a managed peer for a Java handle, and
		/// transfer says whether this peer takes over the handle's reference.
		/// </summary>
		protected RENVETOPickerViewNT (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe RENVETOPickerViewNT (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature of the Java constructor that takes a Context and returns void; it also
			// keys the cached constructor ID.
			const string __id = "(Landroid/content/Context;)V";

			// A non-zero handle means this managed object is already bound to a Java instance, for
			// example because the Java side created it first. Returning here stops a second Java
			// object from being made for the same peer.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// One slot for the single constructor argument. A null context is sent as
				// IntPtr.Zero, which Java receives as null.
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Passes the runtime type rather than RENVETOPickerViewNT, so a managed subclass
				// starts creation of its own Java class instead of the base one; the result is a
				// local reference.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// TransferLocalRef makes this peer take ownership of the local reference, so the
				// caller must not delete it afterwards.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes the two-step creation begun by StartCreateInstance. It runs after
				// SetHandle so the Java object is already tied to this peer when construction
				// finishes.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Only the raw handle sits in __args, so this keeps the managed Context wrapper,
				// and with it the handle, alive until the JNI calls have returned.
				GC.KeepAlive (context);
			}
		}

		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe RENVETOPickerViewNT (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Signature of the Java constructor that takes a Context and an AttributeSet, the pair
			// a view gets when it is inflated from layout XML.
			const string __id = "(Landroid/content/Context;Landroid/util/AttributeSet;)V";

			// Same guard as the one-argument constructor: an already bound peer skips creating
			// another Java object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// Two slots, filled in parameter order; either argument may be null and is then
				// sent as Java null.
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
				// Same start, bind and finish order as the one-argument constructor, here keyed by
				// the two-argument signature.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Both wrappers must outlive the JNI calls because only their handles were copied
				// into __args.
				GC.KeepAlive (context);
				GC.KeepAlive (attrs);
			}
		}

		/// <summary>
		/// Cached delegate for the getCurrentItems callback; it stays null until the runtime first
		/// asks for the handler.
		/// </summary>
		static Delegate cb_getCurrentItems;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on GetCurrentItems names this factory. It builds the delegate
		/// once through JNINativeWrapper.CreateDelegate and returns the cached one after that.
		/// </summary>
		static Delegate GetGetCurrentItemsHandler ()
		{
			if (cb_getCurrentItems == null)
				cb_getCurrentItems = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCurrentItems);
			return cb_getCurrentItems;
		}

		/// <summary>
		/// Entry point when Java calls getCurrentItems on an object whose managed class overrides
		/// it. GetObject finds the managed peer without taking ownership of the caller's handle,
		/// the virtual method runs, and the int[] it returns is turned into a new Java int array
		/// for the caller.
		/// </summary>
		static IntPtr n_GetCurrentItems (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.NewArray (global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).GetCurrentItems ());
		}
#pragma warning restore 0169

		/// <summary>
		/// The "()[I" signature means no arguments and a Java int array as the result.
		/// </summary>
		[global::Android.Runtime.Register ("getCurrentItems", "()[I", "GetGetCurrentItemsHandler")]
		public virtual unsafe int[] GetCurrentItems ()
		{
			const string __id = "getCurrentItems.()[I";
			// Passing null as the argument list matches the empty parameter list; the returned
			// handle is a local reference.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// GetArray copies the Java int array into a managed int[]; TransferLocalRef has it
			// delete the local reference afterwards. A Java array of three ints comes back as an
			// int[] of length 3 in the same order.
			return (int[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (int));
		}

		/// <summary>
		/// Cached delegate for the isCenterLabel callback, created on first request.
		/// </summary>
		static Delegate cb_isCenterLabel_Z;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the Register attribute of IsCenterLabel; it creates the delegate
		/// lazily, in the same way as the other handlers.
		/// </summary>
		static Delegate GetIsCenterLabel_ZHandler ()
		{
			if (cb_isCenterLabel_Z == null)
				cb_isCenterLabel_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_IsCenterLabel_Z);
			return cb_isCenterLabel_Z;
		}

		/// <summary>
		/// Forwards Java's boolean argument directly to the managed virtual method of the peer
		/// found for native__this.
		/// </summary>
		static void n_IsCenterLabel_Z (IntPtr jnienv, IntPtr native__this, bool isCenterLabel)
		{
			global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsCenterLabel (isCenterLabel);
		}
#pragma warning restore 0169

		/// <summary>
		/// Despite the "is" prefix, the "(Z)V" signature shows a method that takes a boolean and
		/// returns nothing, so this is a setter and not a query.
		/// </summary>
		[global::Android.Runtime.Register ("isCenterLabel", "(Z)V", "GetIsCenterLabel_ZHandler")]
		public virtual unsafe void IsCenterLabel (bool isCenterLabel)
		{
			const string __id = "isCenterLabel.(Z)V";
			var __args = stackalloc JniArgumentValue [1];
			// A C# bool maps directly onto a JNI boolean slot.
			__args [0] = new JniArgumentValue (isCenterLabel);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Cached delegate for the three-int setCurrentItems callback.
		/// </summary>
		static Delegate cb_setCurrentItems_III;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds and caches the setCurrentItems delegate named in the Register attribute.
		/// </summary>
		static Delegate GetSetCurrentItems_IIIHandler ()
		{
			if (cb_setCurrentItems_III == null)
				cb_setCurrentItems_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIII_V) n_SetCurrentItems_III);
			return cb_setCurrentItems_III;
		}

		/// <summary>
		/// Hands the three Java ints to the managed override in the order Java sent them.
		/// </summary>
		static void n_SetCurrentItems_III (IntPtr jnienv, IntPtr native__this, int option1, int option2, int option3)
		{
			global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetCurrentItems (option1, option2, option3);
		}
#pragma warning restore 0169

		/// <summary>
		/// Three ints, "(III)V". Nothing in this method checks their values, so any range rules
		/// come from the Java implementation.
		/// </summary>
		[global::Android.Runtime.Register ("setCurrentItems", "(III)V", "GetSetCurrentItems_IIIHandler")]
		public virtual unsafe void SetCurrentItems (int option1, int option2, int option3)
		{
			const string __id = "setCurrentItems.(III)V";
			var __args = stackalloc JniArgumentValue [3];
			// Argument order is fixed: option1 goes to slot 0, option2 to slot 1 and option3 to
			// slot 2. Swapping these would give each value to the wrong Java parameter.
			__args [0] = new JniArgumentValue (option1);
			__args [1] = new JniArgumentValue (option2);
			__args [2] = new JniArgumentValue (option3);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate for the one-boolean setCyclic. The three-boolean overload has a separate field,
		/// because each JNI signature is registered on its own.
		/// </summary>
		static Delegate cb_setCyclic_Z;
#pragma warning disable 0169
		/// <summary>
		/// Factory for the "(Z)V" overload only; the "(ZZZ)V" overload uses
		/// GetSetCyclic_ZZZHandler.
		/// </summary>
		static Delegate GetSetCyclic_ZHandler ()
		{
			if (cb_setCyclic_Z == null)
				cb_setCyclic_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetCyclic_Z);
			return cb_setCyclic_Z;
		}

		/// <summary>
		/// Reached only for the one-boolean Java overload, so it calls the one-argument SetCyclic.
		/// </summary>
		static void n_SetCyclic_Z (IntPtr jnienv, IntPtr native__this, bool cyclic)
		{
			global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetCyclic (cyclic);
		}
#pragma warning restore 0169

		/// <summary>
		/// The one-argument form of setCyclic; the JNI signature "(Z)V" tells it apart from the
		/// three-argument form in the cached method table.
		/// </summary>
		[global::Android.Runtime.Register ("setCyclic", "(Z)V", "GetSetCyclic_ZHandler")]
		public virtual unsafe void SetCyclic (bool cyclic)
		{
			const string __id = "setCyclic.(Z)V";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (cyclic);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate for the "(ZZZ)V" overload, kept apart from cb_setCyclic_Z.
		/// </summary>
		static Delegate cb_setCyclic_ZZZ;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates the three-boolean setCyclic delegate.
		/// </summary>
		static Delegate GetSetCyclic_ZZZHandler ()
		{
			if (cb_setCyclic_ZZZ == null)
				cb_setCyclic_ZZZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZZZ_V) n_SetCyclic_ZZZ);
			return cb_setCyclic_ZZZ;
		}

		/// <summary>
		/// Passes cyclic1, cyclic2 and cyclic3 through in order to the three-argument override.
		/// </summary>
		static void n_SetCyclic_ZZZ (IntPtr jnienv, IntPtr native__this, bool cyclic1, bool cyclic2, bool cyclic3)
		{
			global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetCyclic (cyclic1, cyclic2, cyclic3);
		}
#pragma warning restore 0169

		/// <summary>
		/// Three booleans in one JNI call, mapped to slots 0 to 2 in parameter order.
		/// </summary>
		[global::Android.Runtime.Register ("setCyclic", "(ZZZ)V", "GetSetCyclic_ZZZHandler")]
		public virtual unsafe void SetCyclic (bool cyclic1, bool cyclic2, bool cyclic3)
		{
			const string __id = "setCyclic.(ZZZ)V";
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (cyclic1);
			__args [1] = new JniArgumentValue (cyclic2);
			__args [2] = new JniArgumentValue (cyclic3);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Cached delegate for setDividerColor.
		/// </summary>
		static Delegate cb_setDividerColor_I;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the setDividerColor delegate named in the Register attribute.
		/// </summary>
		static Delegate GetSetDividerColor_IHandler ()
		{
			if (cb_setDividerColor_I == null)
				cb_setDividerColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetDividerColor_I);
			return cb_setDividerColor_I;
		}

		/// <summary>
		/// The int arrives from Java unchanged and goes straight to the managed override.
		/// </summary>
		static void n_SetDividerColor_I (IntPtr jnienv, IntPtr native__this, int dividerColor)
		{
			global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetDividerColor (dividerColor);
		}
#pragma warning restore 0169

		/// <summary>
		/// The int is sent as a 32-bit Java int with no conversion, so callers must already supply
		/// the value in the form the Java method expects.
		/// </summary>
		[global::Android.Runtime.Register ("setDividerColor", "(I)V", "GetSetDividerColor_IHandler")]
		public virtual unsafe void SetDividerColor (int dividerColor)
		{
			const string __id = "setDividerColor.(I)V";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (dividerColor);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Cached delegate for setDividerType, whose parameter is a nested Java type,
		/// WheelView$DividerType.
		/// </summary>
		static Delegate cb_setDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates the setDividerType delegate; it uses the marshaler shape for one
		/// reference argument.
		/// </summary>
		static Delegate GetSetDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_Handler ()
		{
			if (cb_setDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_ == null)
				cb_setDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_);
			return cb_setDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_;
		}

		/// <summary>
		/// Turns both handles into managed objects before the call: the view peer and the
		/// DividerType wrapper. Neither takes ownership, because the references belong to the JNI
		/// caller.
		/// </summary>
		static void n_SetDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dividerType)
		{
			global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.DividerType dividerType = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.DividerType> (native_dividerType, JniHandleOwnership.DoNotTransfer);
			__this.SetDividerType (dividerType);
		}
#pragma warning restore 0169

		/// <summary>
		/// In the JNI signature "$" marks DividerType as a nested class of WheelView.
		/// </summary>
		[global::Android.Runtime.Register ("setDividerType", "(Lcom/renveto/widget/pickerview/contrarywind/view/WheelView$DividerType;)V", "GetSetDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_Handler")]
		public virtual unsafe void SetDividerType (global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.DividerType dividerType)
		{
			const string __id = "setDividerType.(Lcom/renveto/widget/pickerview/contrarywind/view/WheelView$DividerType;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				// The interface and nested-type wrapper is cast to Java.Lang.Object to reach its
				// JNI handle; null goes over as Java null.
				__args [0] = new JniArgumentValue ((dividerType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dividerType).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the DividerType wrapper alive until the call returns, since only its
				// handle was put into __args.
				GC.KeepAlive (dividerType);
			}
		}

		/// <summary>
		/// Cached delegate for the three-string setLabels callback.
		/// </summary>
		static Delegate cb_setLabels_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the setLabels delegate; it uses the marshaler shape for three reference
		/// arguments.
		/// </summary>
		static Delegate GetSetLabels_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_setLabels_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setLabels_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_SetLabels_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_setLabels_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Each incoming Java string handle becomes a managed string before the override is called.
		/// </summary>
		static void n_SetLabels_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_label1, IntPtr native_label2, IntPtr native_label3)
		{
			global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string label1 = JNIEnv.GetString (native_label1, JniHandleOwnership.DoNotTransfer);
			string label2 = JNIEnv.GetString (native_label2, JniHandleOwnership.DoNotTransfer);
			string label3 = JNIEnv.GetString (native_label3, JniHandleOwnership.DoNotTransfer);
			__this.SetLabels (label1, label2, label3);
		}
#pragma warning restore 0169

		/// <summary>
		/// Three java.lang.String parameters, matched in order to label1, label2 and label3.
		/// </summary>
		[global::Android.Runtime.Register ("setLabels", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetSetLabels_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void SetLabels (string label1, string label2, string label3)
		{
			const string __id = "setLabels.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V";
			// Each managed string becomes a new Java string held by a local reference. The
			// references are made before the try block, and the finally block below must free
			// them.
			var native_label1 = JNIEnv.NewString (label1);
			var native_label2 = JNIEnv.NewString (label2);
			var native_label3 = JNIEnv.NewString (label3);
			try {
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_label1);
				__args [1] = new JniArgumentValue (native_label2);
				__args [2] = new JniArgumentValue (native_label3);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The JNI local reference table is limited. Deleting the three strings here keeps
				// repeated calls, for example from a loop, from filling it up.
				JNIEnv.DeleteLocalRef (native_label1);
				JNIEnv.DeleteLocalRef (native_label2);
				JNIEnv.DeleteLocalRef (native_label3);
			}
		}

		/// <summary>
		/// Cached delegate for setLineSpacingMultiplier.
		/// </summary>
		static Delegate cb_setLineSpacingMultiplier_F;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the delegate for the float setter.
		/// </summary>
		static Delegate GetSetLineSpacingMultiplier_FHandler ()
		{
			if (cb_setLineSpacingMultiplier_F == null)
				cb_setLineSpacingMultiplier_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_SetLineSpacingMultiplier_F);
			return cb_setLineSpacingMultiplier_F;
		}

		/// <summary>
		/// The Java float is passed on unchanged to the managed override.
		/// </summary>
		static void n_SetLineSpacingMultiplier_F (IntPtr jnienv, IntPtr native__this, float lineSpacingMultiplier)
		{
			global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetLineSpacingMultiplier (lineSpacingMultiplier);
		}
#pragma warning restore 0169

		/// <summary>
		/// One float, "(F)V"; the managed side does not check its range.
		/// </summary>
		[global::Android.Runtime.Register ("setLineSpacingMultiplier", "(F)V", "GetSetLineSpacingMultiplier_FHandler")]
		public virtual unsafe void SetLineSpacingMultiplier (float lineSpacingMultiplier)
		{
			const string __id = "setLineSpacingMultiplier.(F)V";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (lineSpacingMultiplier);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Cached delegate for setLinkage.
		/// </summary>
		static Delegate cb_setLinkage_Z;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the setLinkage delegate named in the Register attribute.
		/// </summary>
		static Delegate GetSetLinkage_ZHandler ()
		{
			if (cb_setLinkage_Z == null)
				cb_setLinkage_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetLinkage_Z);
			return cb_setLinkage_Z;
		}

		/// <summary>
		/// Forwards the boolean to the managed SetLinkage of the peer found for native__this.
		/// </summary>
		static void n_SetLinkage_Z (IntPtr jnienv, IntPtr native__this, bool linkage)
		{
			global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetLinkage (linkage);
		}
#pragma warning restore 0169

		/// <summary>
		/// One boolean, "(Z)V", sent unchanged.
		/// </summary>
		[global::Android.Runtime.Register ("setLinkage", "(Z)V", "GetSetLinkage_ZHandler")]
		public virtual unsafe void SetLinkage (bool linkage)
		{
			const string __id = "setLinkage.(Z)V";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (linkage);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Cached delegate for setNPicker, which takes three flat lists.
		/// </summary>
		static Delegate cb_setNPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates the setNPicker delegate with the marshaler shape for three reference
		/// arguments.
		/// </summary>
		static Delegate GetSetNPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_Handler ()
		{
			if (cb_setNPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_ == null)
				cb_setNPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_SetNPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_);
			return cb_setNPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_;
		}

		/// <summary>
		/// Wraps each incoming java.util.List handle as an IList&lt;string&gt; and calls the
		/// managed override.
		/// </summary>
		static void n_SetNPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_options1Items, IntPtr native_options2Items, IntPtr native_options3Items)
		{
			global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> options1Items = global::Android.Runtime.JavaList<string>.FromJniHandle (native_options1Items, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> options2Items = global::Android.Runtime.JavaList<string>.FromJniHandle (native_options2Items, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> options3Items = global::Android.Runtime.JavaList<string>.FromJniHandle (native_options3Items, JniHandleOwnership.DoNotTransfer);
			__this.SetNPicker (options1Items, options2Items, options3Items);
		}
#pragma warning restore 0169

		/// <summary>
		/// Takes three flat string lists. Its JNI signature matches the three-list setPicker, but
		/// the two are separate Java methods, told apart by name.
		/// </summary>
		[global::Android.Runtime.Register ("setNPicker", "(Ljava/util/List;Ljava/util/List;Ljava/util/List;)V", "GetSetNPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_Handler")]
		public virtual unsafe void SetNPicker (global::System.Collections.Generic.IList<string> options1Items, global::System.Collections.Generic.IList<string> options2Items, global::System.Collections.Generic.IList<string> options3Items)
		{
			const string __id = "setNPicker.(Ljava/util/List;Ljava/util/List;Ljava/util/List;)V";
			// Each managed list becomes a java.util.List local reference so it can travel through
			// JNI.
			IntPtr native_options1Items = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (options1Items);
			IntPtr native_options2Items = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (options2Items);
			IntPtr native_options3Items = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (options3Items);
			try {
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_options1Items);
				__args [1] = new JniArgumentValue (native_options2Items);
				__args [2] = new JniArgumentValue (native_options3Items);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the three list references, then keeps the managed lists alive until this
				// point so their contents stay reachable for the whole call.
				JNIEnv.DeleteLocalRef (native_options1Items);
				JNIEnv.DeleteLocalRef (native_options2Items);
				JNIEnv.DeleteLocalRef (native_options3Items);
				GC.KeepAlive (options1Items);
				GC.KeepAlive (options2Items);
				GC.KeepAlive (options3Items);
			}
		}

		/// <summary>
		/// Cached delegate for the listener setter callback.
		/// </summary>
		static Delegate cb_setOptionsSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnOptionsSelectChangeListener_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates the delegate for setOptionsSelectChangeListener.
		/// </summary>
		static Delegate GetSetOptionsSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnOptionsSelectChangeListener_Handler ()
		{
			if (cb_setOptionsSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnOptionsSelectChangeListener_ == null)
				cb_setOptionsSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnOptionsSelectChangeListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOptionsSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnOptionsSelectChangeListener_);
			return cb_setOptionsSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnOptionsSelectChangeListener_;
		}

		/// <summary>
		/// Turns the incoming listener handle into its managed interface wrapper, without taking
		/// ownership, and passes it to the override.
		/// </summary>
		static void n_SetOptionsSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnOptionsSelectChangeListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_optionsSelectChangeListener)
		{
			global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListener optionsSelectChangeListener = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListener> (native_optionsSelectChangeListener, JniHandleOwnership.DoNotTransfer);
			__this.SetOptionsSelectChangeListener (optionsSelectChangeListener);
		}
#pragma warning restore 0169

		/// <summary>
		/// Installs a single Java listener. The OptionsSelectChange event below works on top of
		/// this method.
		/// </summary>
		[global::Android.Runtime.Register ("setOptionsSelectChangeListener", "(Lcom/renveto/widget/pickerview/listener/OnOptionsSelectChangeListener;)V", "GetSetOptionsSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnOptionsSelectChangeListener_Handler")]
		public virtual unsafe void SetOptionsSelectChangeListener (global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListener optionsSelectChangeListener)
		{
			const string __id = "setOptionsSelectChangeListener.(Lcom/renveto/widget/pickerview/listener/OnOptionsSelectChangeListener;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				// The explicit cast to Java.Lang.Object means a listener implementation that does
				// not derive from Java.Lang.Object throws InvalidCastException here. A null
				// listener is sent as Java null.
				__args [0] = new JniArgumentValue (optionsSelectChangeListener == null ? IntPtr.Zero : ((global::Java.Lang.Object) optionsSelectChangeListener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (optionsSelectChangeListener);
			}
		}

		/// <summary>
		/// Weak reference to the implementor the event installed. Add and remove share it to find
		/// the current implementor, and because it is weak, this field alone does not keep that
		/// implementor alive.
		/// </summary>
		WeakReference weak_implementor_SetOptionsSelectChangeListener;

		/// <summary>
		/// <para>Set the <see cref="Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListener" /> for this instance. This is strongly typed, multi-cast listener support.</para>
		/// </summary>
		/// <java-name>
		/// setOptionsSelectChangeListener
		/// </java-name>
		public event global::System.EventHandler<global::Com.Renveto.Widget.Pickerview.Listener.OptionsSelectChangeEventArgs> OptionsSelectChange {
			// If a live implementor is found through the weak reference, the handler is added to
			// it. Otherwise EventHelper creates one with
			// __CreateIOnOptionsSelectChangeListenerImplementor, installs it with
			// SetOptionsSelectChangeListener, stores it weakly and then adds the handler.
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListener, global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListenerImplementor>(
						ref weak_implementor_SetOptionsSelectChangeListener,
						__CreateIOnOptionsSelectChangeListenerImplementor,
						SetOptionsSelectChangeListener,
						__h => __h.Handler += value);
			}
			// Removes the handler from the implementor. Once __IsEmpty reports no handlers are
			// left, SetOptionsSelectChangeListener(null) clears the Java listener. For example,
			// after two handlers are added, removing one leaves the listener in place, and
			// removing the second clears it.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListener, global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListenerImplementor>(
						ref weak_implementor_SetOptionsSelectChangeListener,
						global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListenerImplementor.__IsEmpty,
						__v => SetOptionsSelectChangeListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Factory used by the event's add accessor; it passes this view to the new implementor.
		/// </summary>
		private global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListenerImplementor __CreateIOnOptionsSelectChangeListenerImplementor ()
		{
			return new global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListenerImplementor (this);
		}

		/// <summary>
		/// Cached delegate for the two-list setPicker overload.
		/// </summary>
		static Delegate cb_setPicker_Ljava_util_List_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates the delegate for the "(Ljava/util/List;Ljava/util/List;)V" form of
		/// setPicker.
		/// </summary>
		static Delegate GetSetPicker_Ljava_util_List_Ljava_util_List_Handler ()
		{
			if (cb_setPicker_Ljava_util_List_Ljava_util_List_ == null)
				cb_setPicker_Ljava_util_List_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_SetPicker_Ljava_util_List_Ljava_util_List_);
			return cb_setPicker_Ljava_util_List_Ljava_util_List_;
		}

		/// <summary>
		/// The second list is wrapped as a list of string lists. The nesting comes only from the
		/// managed type, because the JNI signature just says List.
		/// </summary>
		static void n_SetPicker_Ljava_util_List_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_options1Items, IntPtr native_options2Items)
		{
			global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> options1Items = global::Android.Runtime.JavaList<string>.FromJniHandle (native_options1Items, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::System.Collections.Generic.IList<string>> options2Items = global::Android.Runtime.JavaList<global::System.Collections.Generic.IList<string>>.FromJniHandle (native_options2Items, JniHandleOwnership.DoNotTransfer);
			__this.SetPicker (options1Items, options2Items);
		}
#pragma warning restore 0169

		/// <summary>
		/// Two-level form: a flat first list and a list of lists second. Java generics are erased,
		/// so this signature cannot be told apart from setPickerString's by shape, and only the
		/// method name separates them.
		/// </summary>
		[global::Android.Runtime.Register ("setPicker", "(Ljava/util/List;Ljava/util/List;)V", "GetSetPicker_Ljava_util_List_Ljava_util_List_Handler")]
		public virtual unsafe void SetPicker (global::System.Collections.Generic.IList<string> options1Items, global::System.Collections.Generic.IList<global::System.Collections.Generic.IList<string>> options2Items)
		{
			const string __id = "setPicker.(Ljava/util/List;Ljava/util/List;)V";
			// The outer list and its inner lists become one java.util.List local reference for the
			// second argument.
			IntPtr native_options1Items = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (options1Items);
			IntPtr native_options2Items = global::Android.Runtime.JavaList<global::System.Collections.Generic.IList<string>>.ToLocalJniHandle (options2Items);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_options1Items);
				__args [1] = new JniArgumentValue (native_options2Items);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees both list references after the call; the KeepAlive calls that follow hold
				// the managed lists until then.
				JNIEnv.DeleteLocalRef (native_options1Items);
				JNIEnv.DeleteLocalRef (native_options2Items);
				GC.KeepAlive (options1Items);
				GC.KeepAlive (options2Items);
			}
		}

		/// <summary>
		/// Cached delegate for the three-list setPicker overload.
		/// </summary>
		static Delegate cb_setPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the handler for the three-argument setPicker; the two-argument overload
		/// keeps its own field.
		/// </summary>
		static Delegate GetSetPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_Handler ()
		{
			if (cb_setPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_ == null)
				cb_setPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_SetPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_);
			return cb_setPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_;
		}

		/// <summary>
		/// Rebuilds three levels of nesting, string, list of string and list of list of string,
		/// from the three Java list handles before calling the override.
		/// </summary>
		static void n_SetPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_options1Items, IntPtr native_options2Items, IntPtr native_options3Items)
		{
			global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> options1Items = global::Android.Runtime.JavaList<string>.FromJniHandle (native_options1Items, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::System.Collections.Generic.IList<string>> options2Items = global::Android.Runtime.JavaList<global::System.Collections.Generic.IList<string>>.FromJniHandle (native_options2Items, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::System.Collections.Generic.IList<global::System.Collections.Generic.IList<string>>> options3Items = global::Android.Runtime.JavaList<global::System.Collections.Generic.IList<global::System.Collections.Generic.IList<string>>>.FromJniHandle (native_options3Items, JniHandleOwnership.DoNotTransfer);
			__this.SetPicker (options1Items, options2Items, options3Items);
		}
#pragma warning restore 0169

		/// <summary>
		/// Three-level form of setPicker. Its JNI signature is the same as setNPicker's, so both
		/// live in the cached method table only because their names differ.
		/// </summary>
		[global::Android.Runtime.Register ("setPicker", "(Ljava/util/List;Ljava/util/List;Ljava/util/List;)V", "GetSetPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_Handler")]
		public virtual unsafe void SetPicker (global::System.Collections.Generic.IList<string> options1Items, global::System.Collections.Generic.IList<global::System.Collections.Generic.IList<string>> options2Items, global::System.Collections.Generic.IList<global::System.Collections.Generic.IList<global::System.Collections.Generic.IList<string>>> options3Items)
		{
			const string __id = "setPicker.(Ljava/util/List;Ljava/util/List;Ljava/util/List;)V";
			// Each argument is converted with a JavaList of its own element type, so the Java
			// lists get the matching depth of nesting.
			IntPtr native_options1Items = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (options1Items);
			IntPtr native_options2Items = global::Android.Runtime.JavaList<global::System.Collections.Generic.IList<string>>.ToLocalJniHandle (options2Items);
			IntPtr native_options3Items = global::Android.Runtime.JavaList<global::System.Collections.Generic.IList<global::System.Collections.Generic.IList<string>>>.ToLocalJniHandle (options3Items);
			try {
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_options1Items);
				__args [1] = new JniArgumentValue (native_options2Items);
				__args [2] = new JniArgumentValue (native_options3Items);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// All three local references are freed and the managed lists kept alive until
				// here, the same cleanup as the two-list overload.
				JNIEnv.DeleteLocalRef (native_options1Items);
				JNIEnv.DeleteLocalRef (native_options2Items);
				JNIEnv.DeleteLocalRef (native_options3Items);
				GC.KeepAlive (options1Items);
				GC.KeepAlive (options2Items);
				GC.KeepAlive (options3Items);
			}
		}

		/// <summary>
		/// Cached delegate for setPickerBackgroundColor.
		/// </summary>
		static Delegate cb_setPickerBackgroundColor_I;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the setPickerBackgroundColor delegate.
		/// </summary>
		static Delegate GetSetPickerBackgroundColor_IHandler ()
		{
			if (cb_setPickerBackgroundColor_I == null)
				cb_setPickerBackgroundColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetPickerBackgroundColor_I);
			return cb_setPickerBackgroundColor_I;
		}

		/// <summary>
		/// Passes the int straight to the managed override.
		/// </summary>
		static void n_SetPickerBackgroundColor_I (IntPtr jnienv, IntPtr native__this, int backgroundColor)
		{
			global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetPickerBackgroundColor (backgroundColor);
		}
#pragma warning restore 0169

		/// <summary>
		/// One int, "(I)V", sent to Java unchanged.
		/// </summary>
		[global::Android.Runtime.Register ("setPickerBackgroundColor", "(I)V", "GetSetPickerBackgroundColor_IHandler")]
		public virtual unsafe void SetPickerBackgroundColor (int backgroundColor)
		{
			const string __id = "setPickerBackgroundColor.(I)V";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (backgroundColor);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Cached delegate for setPickerString.
		/// </summary>
		static Delegate cb_setPickerString_Ljava_util_List_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the setPickerString delegate with the marshaler shape for two reference
		/// arguments.
		/// </summary>
		static Delegate GetSetPickerString_Ljava_util_List_Ljava_util_List_Handler ()
		{
			if (cb_setPickerString_Ljava_util_List_Ljava_util_List_ == null)
				cb_setPickerString_Ljava_util_List_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_SetPickerString_Ljava_util_List_Ljava_util_List_);
			return cb_setPickerString_Ljava_util_List_Ljava_util_List_;
		}

		/// <summary>
		/// Unlike the two-list setPicker, both lists here are flat string lists.
		/// </summary>
		static void n_SetPickerString_Ljava_util_List_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_options1Items, IntPtr native_options2Items)
		{
			global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> options1Items = global::Android.Runtime.JavaList<string>.FromJniHandle (native_options1Items, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> options2Items = global::Android.Runtime.JavaList<string>.FromJniHandle (native_options2Items, JniHandleOwnership.DoNotTransfer);
			__this.SetPickerString (options1Items, options2Items);
		}
#pragma warning restore 0169

		/// <summary>
		/// Two flat string lists. The JNI signature is the same shape as the two-list setPicker,
		/// and only the name keeps them apart.
		/// </summary>
		[global::Android.Runtime.Register ("setPickerString", "(Ljava/util/List;Ljava/util/List;)V", "GetSetPickerString_Ljava_util_List_Ljava_util_List_Handler")]
		public virtual unsafe void SetPickerString (global::System.Collections.Generic.IList<string> options1Items, global::System.Collections.Generic.IList<string> options2Items)
		{
			const string __id = "setPickerString.(Ljava/util/List;Ljava/util/List;)V";
			// Both lists become java.util.List local references, which the finally block frees.
			IntPtr native_options1Items = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (options1Items);
			IntPtr native_options2Items = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (options2Items);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_options1Items);
				__args [1] = new JniArgumentValue (native_options2Items);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_options1Items);
				JNIEnv.DeleteLocalRef (native_options2Items);
				GC.KeepAlive (options1Items);
				GC.KeepAlive (options2Items);
			}
		}

		/// <summary>
		/// Delegate for the one-int setTextColorCenter. The two-int overload is registered
		/// separately.
		/// </summary>
		static Delegate cb_setTextColorCenter_I;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the handler for the "(I)V" form of setTextColorCenter.
		/// </summary>
		static Delegate GetSetTextColorCenter_IHandler ()
		{
			if (cb_setTextColorCenter_I == null)
				cb_setTextColorCenter_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetTextColorCenter_I);
			return cb_setTextColorCenter_I;
		}

		/// <summary>
		/// Reached only for the one-int Java overload.
		/// </summary>
		static void n_SetTextColorCenter_I (IntPtr jnienv, IntPtr native__this, int textColorCenter)
		{
			global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetTextColorCenter (textColorCenter);
		}
#pragma warning restore 0169

		/// <summary>
		/// One colour value for setTextColorCenter. The overload with optionId and the All and
		/// Alone methods are separate Java methods with their own handlers.
		/// </summary>
		[global::Android.Runtime.Register ("setTextColorCenter", "(I)V", "GetSetTextColorCenter_IHandler")]
		public virtual unsafe void SetTextColorCenter (int textColorCenter)
		{
			const string __id = "setTextColorCenter.(I)V";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (textColorCenter);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate for the two-int setTextColorCenter overload.
		/// </summary>
		static Delegate cb_setTextColorCenter_II;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the handler for the "(II)V" form.
		/// </summary>
		static Delegate GetSetTextColorCenter_IIHandler ()
		{
			if (cb_setTextColorCenter_II == null)
				cb_setTextColorCenter_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_V) n_SetTextColorCenter_II);
			return cb_setTextColorCenter_II;
		}

		/// <summary>
		/// Passes the colour and optionId through in that order.
		/// </summary>
		static void n_SetTextColorCenter_II (IntPtr jnienv, IntPtr native__this, int textColorCenter, int optionId)
		{
			global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetTextColorCenter (textColorCenter, optionId);
		}
#pragma warning restore 0169

		/// <summary>
		/// optionId is sent unchecked as a Java int; any meaning or range it has is decided in
		/// Java.
		/// </summary>
		[global::Android.Runtime.Register ("setTextColorCenter", "(II)V", "GetSetTextColorCenter_IIHandler")]
		public virtual unsafe void SetTextColorCenter (int textColorCenter, int optionId)
		{
			const string __id = "setTextColorCenter.(II)V";
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (textColorCenter);
			__args [1] = new JniArgumentValue (optionId);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Cached delegate for setTextColorCenterAll.
		/// </summary>
		static Delegate cb_setTextColorCenterAll_I;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the setTextColorCenterAll delegate.
		/// </summary>
		static Delegate GetSetTextColorCenterAll_IHandler ()
		{
			if (cb_setTextColorCenterAll_I == null)
				cb_setTextColorCenterAll_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetTextColorCenterAll_I);
			return cb_setTextColorCenterAll_I;
		}

		/// <summary>
		/// Forwards the single int to the managed SetTextColorCenterAll.
		/// </summary>
		static void n_SetTextColorCenterAll_I (IntPtr jnienv, IntPtr native__this, int textColorCenter)
		{
			global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetTextColorCenterAll (textColorCenter);
		}
#pragma warning restore 0169

		/// <summary>
		/// Same parameter shape as the one-int setTextColorCenter, but a separate Java method
		/// reached by a different name.
		/// </summary>
		[global::Android.Runtime.Register ("setTextColorCenterAll", "(I)V", "GetSetTextColorCenterAll_IHandler")]
		public virtual unsafe void SetTextColorCenterAll (int textColorCenter)
		{
			const string __id = "setTextColorCenterAll.(I)V";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (textColorCenter);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Cached delegate for setTextColorCenterAlone.
		/// </summary>
		static Delegate cb_setTextColorCenterAlone_III;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the three-int setTextColorCenterAlone delegate.
		/// </summary>
		static Delegate GetSetTextColorCenterAlone_IIIHandler ()
		{
			if (cb_setTextColorCenterAlone_III == null)
				cb_setTextColorCenterAlone_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIII_V) n_SetTextColorCenterAlone_III);
			return cb_setTextColorCenterAlone_III;
		}

		/// <summary>
		/// Passes the three ints through in Java's order.
		/// </summary>
		static void n_SetTextColorCenterAlone_III (IntPtr jnienv, IntPtr native__this, int textColorCenter1, int textColorCenter2, int textColorCenter3)
		{
			global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetTextColorCenterAlone (textColorCenter1, textColorCenter2, textColorCenter3);
		}
#pragma warning restore 0169

		/// <summary>
		/// Three ints; textColorCenter1 to textColorCenter3 fill slots 0 to 2 in order.
		/// </summary>
		[global::Android.Runtime.Register ("setTextColorCenterAlone", "(III)V", "GetSetTextColorCenterAlone_IIIHandler")]
		public virtual unsafe void SetTextColorCenterAlone (int textColorCenter1, int textColorCenter2, int textColorCenter3)
		{
			const string __id = "setTextColorCenterAlone.(III)V";
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (textColorCenter1);
			__args [1] = new JniArgumentValue (textColorCenter2);
			__args [2] = new JniArgumentValue (textColorCenter3);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Cached delegate for setTextColorOut.
		/// </summary>
		static Delegate cb_setTextColorOut_I;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the setTextColorOut delegate.
		/// </summary>
		static Delegate GetSetTextColorOut_IHandler ()
		{
			if (cb_setTextColorOut_I == null)
				cb_setTextColorOut_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetTextColorOut_I);
			return cb_setTextColorOut_I;
		}

		/// <summary>
		/// Forwards the int unchanged to the override.
		/// </summary>
		static void n_SetTextColorOut_I (IntPtr jnienv, IntPtr native__this, int textColorOut)
		{
			global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetTextColorOut (textColorOut);
		}
#pragma warning restore 0169

		/// <summary>
		/// One int, "(I)V", with no conversion on the managed side.
		/// </summary>
		[global::Android.Runtime.Register ("setTextColorOut", "(I)V", "GetSetTextColorOut_IHandler")]
		public virtual unsafe void SetTextColorOut (int textColorOut)
		{
			const string __id = "setTextColorOut.(I)V";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (textColorOut);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Cached delegate for setTextContentSize.
		/// </summary>
		static Delegate cb_setTextContentSize_F;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the float-argument delegate.
		/// </summary>
		static Delegate GetSetTextContentSize_FHandler ()
		{
			if (cb_setTextContentSize_F == null)
				cb_setTextContentSize_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_SetTextContentSize_F);
			return cb_setTextContentSize_F;
		}

		/// <summary>
		/// Forwards the float unchanged to the managed override.
		/// </summary>
		static void n_SetTextContentSize_F (IntPtr jnienv, IntPtr native__this, float textSize)
		{
			global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetTextContentSize (textSize);
		}
#pragma warning restore 0169

		/// <summary>
		/// The float is sent as given; the managed side applies no unit conversion and no range
		/// check.
		/// </summary>
		[global::Android.Runtime.Register ("setTextContentSize", "(F)V", "GetSetTextContentSize_FHandler")]
		public virtual unsafe void SetTextContentSize (float textSize)
		{
			const string __id = "setTextContentSize.(F)V";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (textSize);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Cached delegate for setTextXOffset.
		/// </summary>
		static Delegate cb_setTextXOffset_III;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the three-int setTextXOffset delegate.
		/// </summary>
		static Delegate GetSetTextXOffset_IIIHandler ()
		{
			if (cb_setTextXOffset_III == null)
				cb_setTextXOffset_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIII_V) n_SetTextXOffset_III);
			return cb_setTextXOffset_III;
		}

		/// <summary>
		/// Forwards the three offsets in order to the managed override.
		/// </summary>
		static void n_SetTextXOffset_III (IntPtr jnienv, IntPtr native__this, int x_offset_one, int x_offset_two, int x_offset_three)
		{
			global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetTextXOffset (x_offset_one, x_offset_two, x_offset_three);
		}
#pragma warning restore 0169

		/// <summary>
		/// Three ints mapped to slots 0 to 2. Negative values pass through, because no check is
		/// made here.
		/// </summary>
		[global::Android.Runtime.Register ("setTextXOffset", "(III)V", "GetSetTextXOffset_IIIHandler")]
		public virtual unsafe void SetTextXOffset (int x_offset_one, int x_offset_two, int x_offset_three)
		{
			const string __id = "setTextXOffset.(III)V";
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (x_offset_one);
			__args [1] = new JniArgumentValue (x_offset_two);
			__args [2] = new JniArgumentValue (x_offset_three);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Cached delegate for setTypeface.
		/// </summary>
		static Delegate cb_setTypeface_Landroid_graphics_Typeface_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the setTypeface delegate with the marshaler shape for one reference
		/// argument.
		/// </summary>
		static Delegate GetSetTypeface_Landroid_graphics_Typeface_Handler ()
		{
			if (cb_setTypeface_Landroid_graphics_Typeface_ == null)
				cb_setTypeface_Landroid_graphics_Typeface_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTypeface_Landroid_graphics_Typeface_);
			return cb_setTypeface_Landroid_graphics_Typeface_;
		}

		/// <summary>
		/// Turns the incoming Typeface handle into its managed wrapper, without taking ownership,
		/// before calling the override.
		/// </summary>
		static void n_SetTypeface_Landroid_graphics_Typeface_ (IntPtr jnienv, IntPtr native__this, IntPtr native_font)
		{
			global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.View.RENVETOPickerViewNT> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Typeface font = global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (native_font, JniHandleOwnership.DoNotTransfer);
			__this.SetTypeface (font);
		}
#pragma warning restore 0169

		/// <summary>
		/// Takes an Android Typeface; null is allowed and is sent as Java null.
		/// </summary>
		[global::Android.Runtime.Register ("setTypeface", "(Landroid/graphics/Typeface;)V", "GetSetTypeface_Landroid_graphics_Typeface_Handler")]
		public virtual unsafe void SetTypeface (global::Android.Graphics.Typeface font)
		{
			const string __id = "setTypeface.(Landroid/graphics/Typeface;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((font == null) ? IntPtr.Zero : ((global::Java.Lang.Object) font).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the Typeface wrapper alive until the JNI call returns, since only its
				// handle was passed.
				GC.KeepAlive (font);
			}
		}
	}
}
