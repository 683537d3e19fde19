/*
 * Exposes a Java LinearLayout-based picker view to C#: each public virtual member packs its
 * arguments into JNI values and forwards them to the Java method of the same name, and each static
 * n_ method carries calls made from Java back into the matching virtual C# member, so a C#
 * subclass can override them. All wrappers share the static _members table, which resolves Java
 * method IDs from the name-and-signature keys in the __id constants. The constructors create the
 * Java object and bind its handle before any other member runs; the (IntPtr, JniHandleOwnership)
 * constructor wraps a Java object that already exists. Item data goes in through SetPicker or
 * SetNPicker as three lists, and GetCurrentItems returns an int array read back from Java. The
 * OptionsSelectChange event is layered on SetOptionsSelectChangeListener.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using Android.Runtime;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Graphics;
using Android.Graphics.Drawables;
using Java.Interop;

namespace Com.Renveto.Widget.Pickerview.View {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renveto.widget.pickerview.view']/class[@name='RENVETOPickerView']"
	[global::Android.Runtime.Register ("com/renveto/widget/pickerview/view/RENVETOPickerView", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string[]{"T"})]
	public class RENVETOPickerView : global::Android.Widget.LinearLayout {
		// Shared JNI member table for the Java class named in the Register attribute. Every
		// wrapper below passes its __id key to it: the Java method name, a dot, then the JNI
		// signature. The table resolves the method ID on first use and reuses it after that.
		// Because the field is static, all instances and C# subclasses share one table.
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/pickerview/view/RENVETOPickerView", typeof (RENVETOPickerView));

		// Raw JNI handle of the picker's Java class. It hides the class_ref inherited from
		// LinearLayout, so code in this assembly that asks this type for its class gets the
		// picker's class, not the layout's.
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		// Returns the shared table so that base-class helpers in the binding runtime resolve
		// methods against this Java class rather than against LinearLayout's.
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		// ThresholdClass and ThresholdType report the Java class and managed type this wrapper was
		// bound for. The binding runtime compares them with an instance's actual type to tell an
		// exact RENVETOPickerView from a C# subclass.
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Wraps a Java object that already exists, such as one created on the Java side. No Java
		// constructor runs here. The transfer value says whether this wrapper takes over the
		// passed JNI reference or leaves it with the caller.
		protected RENVETOPickerView (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renveto.widget.pickerview.view']/class[@name='RENVETOPickerView']/constructor[@name='RENVETOPickerView' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe RENVETOPickerView (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle at this point means the Java object already exists and is only
			// being bound to this managed instance. In that case a second Java object must not be
			// created, so the constructor returns at once.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// One argument slot, for the Context. A null context is sent to Java as a null
				// reference (IntPtr.Zero) rather than causing an exception here.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// StartCreateInstance is given the managed runtime type, so a C# subclass gets its
				// own Java counterpart instead of a plain RENVETOPickerView.
				var __r = JniPeerMembers.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", ((object) this).GetType (), __args);
				// SetHandle turns the local reference returned by StartCreateInstance into this
				// wrapper's own reference and releases the local one. It runs before
				// FinishCreateInstance, so any Java constructor work done in that step already
				// finds the managed peer bound if it calls back into overridden members.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				JniPeerMembers.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			} finally {
				// Keeps the Context wrapper reachable until the JNI call has returned. Otherwise
				// it could be collected, and its Java reference released, while only its raw
				// handle sits in the argument block.
				global::System.GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renveto.widget.pickerview.view']/class[@name='RENVETOPickerView']/constructor[@name='RENVETOPickerView' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe RENVETOPickerView (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the one-argument constructor: an already set handle means the Java
			// object exists and this call only binds it.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Two slots in JNI signature order, Context first and then AttributeSet. Either
				// may be null and is then sent as IntPtr.Zero.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// attrs must be a Java.Lang.Object-derived implementation of IAttributeSet,
				// because the cast throws InvalidCastException for any other implementation.
				__args [1] = new JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
				var __r = JniPeerMembers.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", ((object) this).GetType (), __args);
				// Same two-step creation as the one-argument constructor. The two-argument
				// signature key selects the matching Java constructor.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				JniPeerMembers.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", this, __args);
			} finally {
				// Both wrappers stay reachable for the whole call, so neither Java reference can
				// be released while its raw handle is in use.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (attrs);
			}
		}

		// Delegate used when Java calls getCurrentItems on an instance whose class is a C#
		// subclass. The handler name in the Register attribute below points the runtime at
		// GetGetCurrentItemsHandler, which fills this field on first request and returns the
		// cached delegate after that.
		static Delegate cb_getCurrentItems;
#pragma warning disable 0169
		// JNINativeWrapper.CreateDelegate wraps n_GetCurrentItems in the runtime's exception
		// handling for calls that arrive from Java. The wrapped delegate is built once and then
		// reused for every instance.
		static Delegate GetGetCurrentItemsHandler ()
		{
			if (cb_getCurrentItems == null)
				cb_getCurrentItems = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCurrentItems);
			return cb_getCurrentItems;
		}

		// Finds the managed peer without taking ownership of the JNI reference, which stays with
		// the calling frame. It then calls the virtual GetCurrentItems, so a C# override runs.
		// JNIEnv.NewArray turns the returned int[] into a new Java int array, and that array's
		// local reference is returned to Java.
		static IntPtr n_GetCurrentItems (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.RENVETOPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetCurrentItems ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.view']/class[@name='RENVETOPickerView']/method[@name='getCurrentItems' and count(parameter)=0]"
		[Register ("getCurrentItems", "()[I", "GetGetCurrentItemsHandler")]
		public virtual unsafe int[] GetCurrentItems ()
		{
			// Key for the shared table: method getCurrentItems with signature ()[I, meaning no
			// parameters and a Java int array result.
			const string __id = "getCurrentItems.()[I";

			try {
				// InvokeVirtualObjectMethod returns a JNI local reference. GetArray reads its
				// elements into a new managed int[] and, because of TransferLocalRef, deletes that
				// local reference. Example: a Java result of {2, 0, 1} comes back as new int[] {2,
				// 0, 1}.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return (int[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (int));
			} finally {
			}
		}

		// Delegate cache for isCenterLabel. Despite its getter-like name, that method takes a
		// boolean and returns nothing. The connector below fills this field on first request.
		static Delegate cb_isCenterLabel_Z;
#pragma warning disable 0169
		// Builds the isCenterLabel callback once and returns the cached delegate on later calls.
		static Delegate GetIsCenterLabel_ZHandler ()
		{
			if (cb_isCenterLabel_Z == null)
				cb_isCenterLabel_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_IsCenterLabel_Z);
			return cb_isCenterLabel_Z;
		}

		// Java-side entry for isCenterLabel: the JNI boolean arrives as a C# bool and is handed
		// unchanged to the virtual IsCenterLabel on the managed peer.
		static void n_IsCenterLabel_Z (IntPtr jnienv, IntPtr native__this, bool isCenterLabel)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.RENVETOPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.IsCenterLabel (isCenterLabel);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.view']/class[@name='RENVETOPickerView']/method[@name='isCenterLabel' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("isCenterLabel", "(Z)V", "GetIsCenterLabel_ZHandler")]
		public virtual unsafe void IsCenterLabel (bool isCenterLabel)
		{
			// Signature (Z)V: one Java boolean, void return.
			const string __id = "isCenterLabel.(Z)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (isCenterLabel);
				// Forwards the call to Java. The shared table resolves the method ID on the first
				// call and reuses it afterwards.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Delegate cache for setCurrentItems with three ints. The field is static, so all
		// instances and subclasses share it.
		static Delegate cb_setCurrentItems_III;
#pragma warning disable 0169
		static Delegate GetSetCurrentItems_IIIHandler ()
		{
			if (cb_setCurrentItems_III == null)
				cb_setCurrentItems_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIII_V) n_SetCurrentItems_III);
			return cb_setCurrentItems_III;
		}

		// Java-side entry: passes option1, option2 and option3 unchanged and in order to the
		// virtual SetCurrentItems, so an override sees exactly what Java sent.
		static void n_SetCurrentItems_III (IntPtr jnienv, IntPtr native__this, int option1, int option2, int option3)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.RENVETOPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCurrentItems (option1, option2, option3);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.view']/class[@name='RENVETOPickerView']/method[@name='setCurrentItems' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("setCurrentItems", "(III)V", "GetSetCurrentItems_IIIHandler")]
		public virtual unsafe void SetCurrentItems (int option1, int option2, int option3)
		{
			// Signature (III)V: three Java ints and a void return. The argument slots below must
			// stay in parameter order.
			const string __id = "setCurrentItems.(III)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (option1);
				__args [1] = new JniArgumentValue (option2);
				__args [2] = new JniArgumentValue (option3);
				// Example: SetCurrentItems(1, 0, 2) fills slots 0, 1 and 2 with 1, 0 and 2 and
				// makes a single JNI call. The values are not range-checked on this side; whatever
				// limits apply are up to the Java method.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Delegate cache for the one-boolean setCyclic overload. The three-boolean overload has
		// its own field, because each JNI signature needs its own callback.
		static Delegate cb_setCyclic_Z;
#pragma warning disable 0169
		static Delegate GetSetCyclic_ZHandler ()
		{
			if (cb_setCyclic_Z == null)
				cb_setCyclic_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetCyclic_Z);
			return cb_setCyclic_Z;
		}

		// Resolves the peer and calls the one-argument virtual SetCyclic. An override of this
		// overload, not of the three-argument one, receives the call.
		static void n_SetCyclic_Z (IntPtr jnienv, IntPtr native__this, bool cyclic)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.RENVETOPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCyclic (cyclic);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.view']/class[@name='RENVETOPickerView']/method[@name='setCyclic' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setCyclic", "(Z)V", "GetSetCyclic_ZHandler")]
		public virtual unsafe void SetCyclic (bool cyclic)
		{
			// Signature (Z)V. Java selects the overload by this signature, so this call reaches
			// setCyclic(boolean).
			const string __id = "setCyclic.(Z)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (cyclic);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Delegate cache for setCyclic(boolean, boolean, boolean), kept apart from the one-boolean
		// overload's field.
		static Delegate cb_setCyclic_ZZZ;
#pragma warning disable 0169
		static Delegate GetSetCyclic_ZZZHandler ()
		{
			if (cb_setCyclic_ZZZ == null)
				cb_setCyclic_ZZZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZZZ_V) n_SetCyclic_ZZZ);
			return cb_setCyclic_ZZZ;
		}

		// Java-side entry for the three-boolean overload; the three flags keep their order on the
		// way to the virtual SetCyclic.
		static void n_SetCyclic_ZZZ (IntPtr jnienv, IntPtr native__this, bool cyclic1, bool cyclic2, bool cyclic3)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.RENVETOPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCyclic (cyclic1, cyclic2, cyclic3);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.view']/class[@name='RENVETOPickerView']/method[@name='setCyclic' and count(parameter)=3 and parameter[1][@type='boolean'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean']]"
		[Register ("setCyclic", "(ZZZ)V", "GetSetCyclic_ZZZHandler")]
		public virtual unsafe void SetCyclic (bool cyclic1, bool cyclic2, bool cyclic3)
		{
			// Signature (ZZZ)V: three Java booleans, void return.
			const string __id = "setCyclic.(ZZZ)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (cyclic1);
				__args [1] = new JniArgumentValue (cyclic2);
				__args [2] = new JniArgumentValue (cyclic3);
				// Example: SetCyclic(true, false, true) puts the flags in slots 0 to 2 and reaches
				// the Java three-argument overload, not the one-argument one.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Delegate cache for setDividerColor, filled on first request by the connector below.
		static Delegate cb_setDividerColor_I;
#pragma warning disable 0169
		static Delegate GetSetDividerColor_IHandler ()
		{
			if (cb_setDividerColor_I == null)
				cb_setDividerColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetDividerColor_I);
			return cb_setDividerColor_I;
		}

		// Java-side entry: forwards the int color value unchanged to the virtual SetDividerColor.
		static void n_SetDividerColor_I (IntPtr jnienv, IntPtr native__this, int dividerColor)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.RENVETOPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetDividerColor (dividerColor);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.view']/class[@name='RENVETOPickerView']/method[@name='setDividerColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setDividerColor", "(I)V", "GetSetDividerColor_IHandler")]
		public virtual unsafe void SetDividerColor (int dividerColor)
		{
			// Signature (I)V: one Java int. C# int and Java int are both signed 32-bit, so the
			// value passes bit for bit, negative values included.
			const string __id = "setDividerColor.(I)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (dividerColor);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Delegate cache for setDividerType, whose parameter is the nested Java type
		// WheelView$DividerType, bound in C# as WheelView.DividerType.
		static Delegate cb_setDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_;
#pragma warning disable 0169
		static Delegate GetSetDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_Handler ()
		{
			if (cb_setDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_ == null)
				cb_setDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_);
			return cb_setDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_;
		}

		// Java-side entry: wraps the incoming DividerType reference as its managed peer without
		// taking ownership, then calls the virtual SetDividerType.
		static void n_SetDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dividerType)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.RENVETOPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var dividerType = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.DividerType> (native_dividerType, JniHandleOwnership.DoNotTransfer);
			__this.SetDividerType (dividerType);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.view']/class[@name='RENVETOPickerView']/method[@name='setDividerType' and count(parameter)=1 and parameter[1][@type='com.renveto.widget.pickerview.contrarywind.view.WheelView.DividerType']]"
		[Register ("setDividerType", "(Lcom/renveto/widget/pickerview/contrarywind/view/WheelView$DividerType;)V", "GetSetDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_Handler")]
		public virtual unsafe void SetDividerType (global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.DividerType dividerType)
		{
			// In the JNI signature, $ marks a nested class; the C# type WheelView.DividerType maps
			// to it.
			const string __id = "setDividerType.(Lcom/renveto/widget/pickerview/contrarywind/view/WheelView$DividerType;)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null is sent as a null Java reference; otherwise the wrapper's existing handle
				// is passed.
				__args [0] = new JniArgumentValue ((dividerType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dividerType).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the DividerType wrapper reachable so its Java reference stays valid for
				// the whole call.
				global::System.GC.KeepAlive (dividerType);
			}
		}

		// Delegate cache for setLabels, which takes three strings.
		static Delegate cb_setLabels_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetLabels_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_setLabels_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setLabels_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_SetLabels_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_setLabels_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		// Java-side entry: each java.lang.String handle is read into a C# string without taking
		// ownership, because those argument references belong to the calling JNI frame. The three
		// strings then go in order to the virtual SetLabels.
		static void n_SetLabels_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_label1, IntPtr native_label2, IntPtr native_label3)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.RENVETOPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var label1 = JNIEnv.GetString (native_label1, JniHandleOwnership.DoNotTransfer);
			var label2 = JNIEnv.GetString (native_label2, JniHandleOwnership.DoNotTransfer);
			var label3 = JNIEnv.GetString (native_label3, JniHandleOwnership.DoNotTransfer);
			__this.SetLabels (label1, label2, label3);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.view']/class[@name='RENVETOPickerView']/method[@name='setLabels' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register ("setLabels", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetSetLabels_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void SetLabels (string label1, string label2, string label3)
		{
			// Signature takes three java.lang.String values and returns void.
			const string __id = "setLabels.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V";

			// Each label becomes a new Java string local reference before the try block, so the
			// finally block can free all three whatever happens during the call.
			IntPtr native_label1 = JNIEnv.NewString (label1);
			IntPtr native_label2 = JNIEnv.NewString (label2);
			IntPtr native_label3 = JNIEnv.NewString (label3);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_label1);
				__args [1] = new JniArgumentValue (native_label2);
				__args [2] = new JniArgumentValue (native_label3);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the three string references right after the call. Without this step, many
				// calls made before control returns to Java could fill the JNI local reference
				// table.
				JNIEnv.DeleteLocalRef (native_label1);
				JNIEnv.DeleteLocalRef (native_label2);
				JNIEnv.DeleteLocalRef (native_label3);
			}
		}

		// Delegate cache for setLineSpacingMultiplier.
		static Delegate cb_setLineSpacingMultiplier_F;
#pragma warning disable 0169
		static Delegate GetSetLineSpacingMultiplier_FHandler ()
		{
			if (cb_setLineSpacingMultiplier_F == null)
				cb_setLineSpacingMultiplier_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_SetLineSpacingMultiplier_F);
			return cb_setLineSpacingMultiplier_F;
		}

		// Java-side entry: the JNI float arrives as a C# float and goes unchanged to the virtual
		// SetLineSpacingMultiplier.
		static void n_SetLineSpacingMultiplier_F (IntPtr jnienv, IntPtr native__this, float lineSpacingMultiplier)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.RENVETOPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetLineSpacingMultiplier (lineSpacingMultiplier);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.view']/class[@name='RENVETOPickerView']/method[@name='setLineSpacingMultiplier' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("setLineSpacingMultiplier", "(F)V", "GetSetLineSpacingMultiplier_FHandler")]
		public virtual unsafe void SetLineSpacingMultiplier (float lineSpacingMultiplier)
		{
			// Signature (F)V: one Java float. C# float and Java float are both 32-bit IEEE 754
			// values, so for example 1.5f arrives as 1.5.
			const string __id = "setLineSpacingMultiplier.(F)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (lineSpacingMultiplier);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Delegate cache for setLinkage, filled on first request by the connector below.
		static Delegate cb_setLinkage_Z;
#pragma warning disable 0169
		static Delegate GetSetLinkage_ZHandler ()
		{
			if (cb_setLinkage_Z == null)
				cb_setLinkage_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetLinkage_Z);
			return cb_setLinkage_Z;
		}

		// Java-side entry: hands the boolean to the virtual SetLinkage on the managed peer.
		static void n_SetLinkage_Z (IntPtr jnienv, IntPtr native__this, bool linkage)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.RENVETOPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetLinkage (linkage);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.view']/class[@name='RENVETOPickerView']/method[@name='setLinkage' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setLinkage", "(Z)V", "GetSetLinkage_ZHandler")]
		public virtual unsafe void SetLinkage (bool linkage)
		{
			// Signature (Z)V; the boolean is marshalled the same way as for the other boolean
			// setters.
			const string __id = "setLinkage.(Z)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (linkage);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Delegate cache for setNPicker. setNPicker has the same JNI signature as setPicker; only
		// the method name keeps the two apart.
		static Delegate cb_setNPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetSetNPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_Handler ()
		{
			if (cb_setNPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_ == null)
				cb_setNPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_SetNPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_);
			return cb_setNPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_;
		}

		// Java-side entry: each of the three Java list references is wrapped as a non-generic
		// IList without taking ownership, then the virtual SetNPicker is called.
		static void n_SetNPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_options1Items, IntPtr native_options2Items, IntPtr native_options3Items)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.RENVETOPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var options1Items = global::Android.Runtime.JavaList.FromJniHandle (native_options1Items, JniHandleOwnership.DoNotTransfer);
			var options2Items = global::Android.Runtime.JavaList.FromJniHandle (native_options2Items, JniHandleOwnership.DoNotTransfer);
			var options3Items = global::Android.Runtime.JavaList.FromJniHandle (native_options3Items, JniHandleOwnership.DoNotTransfer);
			__this.SetNPicker (options1Items, options2Items, options3Items);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.view']/class[@name='RENVETOPickerView']/method[@name='setNPicker' and count(parameter)=3 and parameter[1][@type='java.util.List&lt;T&gt;'] and parameter[2][@type='java.util.List&lt;java.util.List&lt;T&gt;&gt;'] and parameter[3][@type='java.util.List&lt;java.util.List&lt;java.util.List&lt;T&gt;&gt;&gt;']]"
		[Register ("setNPicker", "(Ljava/util/List;Ljava/util/List;Ljava/util/List;)V", "GetSetNPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_Handler")]
		public virtual unsafe void SetNPicker (global::System.Collections.IList options1Items, global::System.Collections.IList options2Items, global::System.Collections.IList options3Items)
		{
			// Java declares the parameters as List<T>, List<List<T>> and List<List<List<T>>>, but
			// this overload takes all three as plain IList. The nesting is therefore not checked
			// at compile time, and the erased JNI signature does not check it either.
			const string __id = "setNPicker.(Ljava/util/List;Ljava/util/List;Ljava/util/List;)V";

			// Each managed list becomes a JNI local reference to a java.util.List before the try
			// block, so the finally block frees all three.
			var native_options1Items = global::Android.Runtime.JavaList.ToLocalJniHandle (options1Items);
			var native_options2Items = global::Android.Runtime.JavaList.ToLocalJniHandle (options2Items);
			var native_options3Items = global::Android.Runtime.JavaList.ToLocalJniHandle (options3Items);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_options1Items);
				__args [1] = new JniArgumentValue (native_options2Items);
				__args [2] = new JniArgumentValue (native_options3Items);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Releases the three local references. The KeepAlive calls after it keep the
				// managed lists reachable until the call has returned.
				JNIEnv.DeleteLocalRef (native_options1Items);
				JNIEnv.DeleteLocalRef (native_options2Items);
				JNIEnv.DeleteLocalRef (native_options3Items);
				global::System.GC.KeepAlive (options1Items);
				global::System.GC.KeepAlive (options2Items);
				global::System.GC.KeepAlive (options3Items);
			}
		}

		// Delegate cache for setOptionsSelectChangeListener.
		static Delegate cb_setOptionsSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnOptionsSelectChangeListener_;
#pragma warning disable 0169
		static Delegate GetSetOptionsSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnOptionsSelectChangeListener_Handler ()
		{
			if (cb_setOptionsSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnOptionsSelectChangeListener_ == null)
				cb_setOptionsSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnOptionsSelectChangeListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOptionsSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnOptionsSelectChangeListener_);
			return cb_setOptionsSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnOptionsSelectChangeListener_;
		}

		// Java-side entry: wraps the incoming listener as IOnOptionsSelectChangeListener, with a
		// null reference staying null, and calls the virtual setter.
		static void n_SetOptionsSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnOptionsSelectChangeListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_optionsSelectChangeListener)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.RENVETOPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var optionsSelectChangeListener = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListener> (native_optionsSelectChangeListener, JniHandleOwnership.DoNotTransfer);
			__this.SetOptionsSelectChangeListener (optionsSelectChangeListener);
		}
#pragma warning restore 0169

		// Sets the Java listener directly. The OptionsSelectChange event below also calls this
		// method, passing its own implementor object, or null once its last handler is removed.
		[Register ("setOptionsSelectChangeListener", "(Lcom/renveto/widget/pickerview/listener/OnOptionsSelectChangeListener;)V", "GetSetOptionsSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnOptionsSelectChangeListener_Handler")]
		public virtual unsafe void SetOptionsSelectChangeListener (global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListener optionsSelectChangeListener)
		{
			// Signature takes the Java OnOptionsSelectChangeListener interface and returns void.
			const string __id = "setOptionsSelectChangeListener.(Lcom/renveto/widget/pickerview/listener/OnOptionsSelectChangeListener;)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The listener must derive from Java.Lang.Object, because the cast throws
				// InvalidCastException for any other implementation. Null is sent as a null Java
				// reference.
				__args [0] = new JniArgumentValue (optionsSelectChangeListener == null ? IntPtr.Zero : ((global::Java.Lang.Object) optionsSelectChangeListener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener wrapper reachable until Java has returned.
				global::System.GC.KeepAlive (optionsSelectChangeListener);
			}
		}

		// Delegate cache for setPicker. Java generics are erased in JNI, so setPicker shares its
		// signature with setNPicker.
		static Delegate cb_setPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetSetPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_Handler ()
		{
			if (cb_setPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_ == null)
				cb_setPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_SetPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_);
			return cb_setPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_;
		}

		// Java-side entry. Unlike the setNPicker entry, it wraps the second and third lists with
		// JavaList<IList> and JavaList<IList<IList>>, so their types match SetPicker's nested
		// parameters.
		static void n_SetPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_options1Items, IntPtr native_options2Items, IntPtr native_options3Items)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.RENVETOPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var options1Items = global::Android.Runtime.JavaList.FromJniHandle (native_options1Items, JniHandleOwnership.DoNotTransfer);
			var options2Items = global::Android.Runtime.JavaList<IList>.FromJniHandle (native_options2Items, JniHandleOwnership.DoNotTransfer);
			var options3Items = global::Android.Runtime.JavaList<IList<IList>>.FromJniHandle (native_options3Items, JniHandleOwnership.DoNotTransfer);
			__this.SetPicker (options1Items, options2Items, options3Items);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.view']/class[@name='RENVETOPickerView']/method[@name='setPicker' and count(parameter)=3 and parameter[1][@type='java.util.List&lt;T&gt;'] and parameter[2][@type='java.util.List&lt;java.util.List&lt;T&gt;&gt;'] and parameter[3][@type='java.util.List&lt;java.util.List&lt;java.util.List&lt;T&gt;&gt;&gt;']]"
		[Register ("setPicker", "(Ljava/util/List;Ljava/util/List;Ljava/util/List;)V", "GetSetPicker_Ljava_util_List_Ljava_util_List_Ljava_util_List_Handler")]
		public virtual unsafe void SetPicker (global::System.Collections.IList options1Items, global::System.Collections.Generic.IList<global::System.Collections.IList> options2Items, global::System.Collections.Generic.IList<global::System.Collections.Generic.IList<global::System.Collections.IList>> options3Items)
		{
			// Same signature string as setNPicker; the Java method name is what selects setPicker.
			const string __id = "setPicker.(Ljava/util/List;Ljava/util/List;Ljava/util/List;)V";

			// Each list is converted through its own declared type: the first as IList, the second
			// through JavaList<IList>, the third through JavaList<IList<IList>>. Elements are
			// therefore handled as lists at every nesting level.
			var native_options1Items = global::Android.Runtime.JavaList.ToLocalJniHandle (options1Items);
			var native_options2Items = global::Android.Runtime.JavaList<global::System.Collections.IList>.ToLocalJniHandle (options2Items);
			var native_options3Items = global::Android.Runtime.JavaList<global::System.Collections.Generic.IList<global::System.Collections.IList>>.ToLocalJniHandle (options3Items);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_options1Items);
				__args [1] = new JniArgumentValue (native_options2Items);
				__args [2] = new JniArgumentValue (native_options3Items);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Releases the three local references; the managed lists stay reachable until the
				// call is over.
				JNIEnv.DeleteLocalRef (native_options1Items);
				JNIEnv.DeleteLocalRef (native_options2Items);
				JNIEnv.DeleteLocalRef (native_options3Items);
				global::System.GC.KeepAlive (options1Items);
				global::System.GC.KeepAlive (options2Items);
				global::System.GC.KeepAlive (options3Items);
			}
		}

		// Delegate cache for setPickerBackgroundColor.
		static Delegate cb_setPickerBackgroundColor_I;
#pragma warning disable 0169
		static Delegate GetSetPickerBackgroundColor_IHandler ()
		{
			if (cb_setPickerBackgroundColor_I == null)
				cb_setPickerBackgroundColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetPickerBackgroundColor_I);
			return cb_setPickerBackgroundColor_I;
		}

		// Java-side entry: forwards the int unchanged to the virtual SetPickerBackgroundColor.
		static void n_SetPickerBackgroundColor_I (IntPtr jnienv, IntPtr native__this, int backgroundColor)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.RENVETOPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetPickerBackgroundColor (backgroundColor);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.view']/class[@name='RENVETOPickerView']/method[@name='setPickerBackgroundColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setPickerBackgroundColor", "(I)V", "GetSetPickerBackgroundColor_IHandler")]
		public virtual unsafe void SetPickerBackgroundColor (int backgroundColor)
		{
			// Signature (I)V: one Java int, passed as is.
			const string __id = "setPickerBackgroundColor.(I)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (backgroundColor);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Delegate cache for the one-int setTextColorCenter overload.
		static Delegate cb_setTextColorCenter_I;
#pragma warning disable 0169
		static Delegate GetSetTextColorCenter_IHandler ()
		{
			if (cb_setTextColorCenter_I == null)
				cb_setTextColorCenter_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetTextColorCenter_I);
			return cb_setTextColorCenter_I;
		}

		// Java-side entry for setTextColorCenter(int); it reaches only the one-argument C#
		// overload.
		static void n_SetTextColorCenter_I (IntPtr jnienv, IntPtr native__this, int textColorCenter)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.RENVETOPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTextColorCenter (textColorCenter);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.view']/class[@name='RENVETOPickerView']/method[@name='setTextColorCenter' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setTextColorCenter", "(I)V", "GetSetTextColorCenter_IHandler")]
		public virtual unsafe void SetTextColorCenter (int textColorCenter)
		{
			// Signature (I)V selects the one-argument Java overload.
			const string __id = "setTextColorCenter.(I)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (textColorCenter);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Delegate cache for setTextColorCenter(int, int), separate from the one-int overload's
		// field.
		static Delegate cb_setTextColorCenter_II;
#pragma warning disable 0169
		static Delegate GetSetTextColorCenter_IIHandler ()
		{
			if (cb_setTextColorCenter_II == null)
				cb_setTextColorCenter_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_V) n_SetTextColorCenter_II);
			return cb_setTextColorCenter_II;
		}

		// Java-side entry: passes the color and optionId, in that order, to the two-argument
		// virtual SetTextColorCenter.
		static void n_SetTextColorCenter_II (IntPtr jnienv, IntPtr native__this, int textColorCenter, int optionId)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.RENVETOPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTextColorCenter (textColorCenter, optionId);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.view']/class[@name='RENVETOPickerView']/method[@name='setTextColorCenter' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("setTextColorCenter", "(II)V", "GetSetTextColorCenter_IIHandler")]
		public virtual unsafe void SetTextColorCenter (int textColorCenter, int optionId)
		{
			// Signature (II)V: color first, then optionId. Swapping the slots would raise no
			// error, because both are plain ints; the id would simply arrive as the color.
			const string __id = "setTextColorCenter.(II)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (textColorCenter);
				__args [1] = new JniArgumentValue (optionId);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Delegate cache for setTextColorCenterAll.
		static Delegate cb_setTextColorCenterAll_I;
#pragma warning disable 0169
		static Delegate GetSetTextColorCenterAll_IHandler ()
		{
			if (cb_setTextColorCenterAll_I == null)
				cb_setTextColorCenterAll_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetTextColorCenterAll_I);
			return cb_setTextColorCenterAll_I;
		}

		// Java-side entry: forwards the int to the virtual SetTextColorCenterAll.
		static void n_SetTextColorCenterAll_I (IntPtr jnienv, IntPtr native__this, int textColorCenter)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.RENVETOPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTextColorCenterAll (textColorCenter);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.view']/class[@name='RENVETOPickerView']/method[@name='setTextColorCenterAll' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setTextColorCenterAll", "(I)V", "GetSetTextColorCenterAll_IHandler")]
		public virtual unsafe void SetTextColorCenterAll (int textColorCenter)
		{
			// Signature (I)V under its own Java name. It therefore reaches setTextColorCenterAll
			// and not setTextColorCenter(int), even though both signatures match.
			const string __id = "setTextColorCenterAll.(I)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (textColorCenter);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Delegate cache for setTextColorCenterAlone.
		static Delegate cb_setTextColorCenterAlone_III;
#pragma warning disable 0169
		static Delegate GetSetTextColorCenterAlone_IIIHandler ()
		{
			if (cb_setTextColorCenterAlone_III == null)
				cb_setTextColorCenterAlone_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIII_V) n_SetTextColorCenterAlone_III);
			return cb_setTextColorCenterAlone_III;
		}

		// Java-side entry: the three ints keep their order on the way to the virtual
		// SetTextColorCenterAlone.
		static void n_SetTextColorCenterAlone_III (IntPtr jnienv, IntPtr native__this, int textColorCenter1, int textColorCenter2, int textColorCenter3)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.RENVETOPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTextColorCenterAlone (textColorCenter1, textColorCenter2, textColorCenter3);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.view']/class[@name='RENVETOPickerView']/method[@name='setTextColorCenterAlone' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("setTextColorCenterAlone", "(III)V", "GetSetTextColorCenterAlone_IIIHandler")]
		public virtual unsafe void SetTextColorCenterAlone (int textColorCenter1, int textColorCenter2, int textColorCenter3)
		{
			// Signature (III)V: three Java ints; slot order follows the parameter order.
			const string __id = "setTextColorCenterAlone.(III)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (textColorCenter1);
				__args [1] = new JniArgumentValue (textColorCenter2);
				__args [2] = new JniArgumentValue (textColorCenter3);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Delegate cache for setTextColorOut.
		static Delegate cb_setTextColorOut_I;
#pragma warning disable 0169
		static Delegate GetSetTextColorOut_IHandler ()
		{
			if (cb_setTextColorOut_I == null)
				cb_setTextColorOut_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetTextColorOut_I);
			return cb_setTextColorOut_I;
		}

		// Java-side entry: forwards the int to the virtual SetTextColorOut.
		static void n_SetTextColorOut_I (IntPtr jnienv, IntPtr native__this, int textColorOut)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.RENVETOPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTextColorOut (textColorOut);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.view']/class[@name='RENVETOPickerView']/method[@name='setTextColorOut' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setTextColorOut", "(I)V", "GetSetTextColorOut_IHandler")]
		public virtual unsafe void SetTextColorOut (int textColorOut)
		{
			// Signature (I)V: one Java int, passed as is.
			const string __id = "setTextColorOut.(I)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (textColorOut);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Delegate cache for setTextContentSize.
		static Delegate cb_setTextContentSize_F;
#pragma warning disable 0169
		static Delegate GetSetTextContentSize_FHandler ()
		{
			if (cb_setTextContentSize_F == null)
				cb_setTextContentSize_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_SetTextContentSize_F);
			return cb_setTextContentSize_F;
		}

		// Java-side entry: the float size goes unchanged to the virtual SetTextContentSize.
		static void n_SetTextContentSize_F (IntPtr jnienv, IntPtr native__this, float textSize)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.RENVETOPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTextContentSize (textSize);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.view']/class[@name='RENVETOPickerView']/method[@name='setTextContentSize' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("setTextContentSize", "(F)V", "GetSetTextContentSize_FHandler")]
		public virtual unsafe void SetTextContentSize (float textSize)
		{
			// Signature (F)V. The float is passed as is, with no unit conversion on this side.
			const string __id = "setTextContentSize.(F)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (textSize);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Delegate cache for setTextXOffset.
		static Delegate cb_setTextXOffset_III;
#pragma warning disable 0169
		static Delegate GetSetTextXOffset_IIIHandler ()
		{
			if (cb_setTextXOffset_III == null)
				cb_setTextXOffset_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIII_V) n_SetTextXOffset_III);
			return cb_setTextXOffset_III;
		}

		// Java-side entry: the three offsets keep their order on the way to the virtual
		// SetTextXOffset.
		static void n_SetTextXOffset_III (IntPtr jnienv, IntPtr native__this, int x_offset_one, int x_offset_two, int x_offset_three)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.RENVETOPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTextXOffset (x_offset_one, x_offset_two, x_offset_three);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.view']/class[@name='RENVETOPickerView']/method[@name='setTextXOffset' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("setTextXOffset", "(III)V", "GetSetTextXOffset_IIIHandler")]
		public virtual unsafe void SetTextXOffset (int x_offset_one, int x_offset_two, int x_offset_three)
		{
			// Signature (III)V: slot 0 takes x_offset_one, slot 1 x_offset_two and slot 2
			// x_offset_three. Example: SetTextXOffset(0, 10, -10) sends 0, 10 and -10.
			const string __id = "setTextXOffset.(III)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (x_offset_one);
				__args [1] = new JniArgumentValue (x_offset_two);
				__args [2] = new JniArgumentValue (x_offset_three);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Delegate cache for setTypeface.
		static Delegate cb_setTypeface_Landroid_graphics_Typeface_;
#pragma warning disable 0169
		static Delegate GetSetTypeface_Landroid_graphics_Typeface_Handler ()
		{
			if (cb_setTypeface_Landroid_graphics_Typeface_ == null)
				cb_setTypeface_Landroid_graphics_Typeface_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTypeface_Landroid_graphics_Typeface_);
			return cb_setTypeface_Landroid_graphics_Typeface_;
		}

		// Java-side entry: wraps the incoming android.graphics.Typeface as its managed Typeface,
		// with null staying null, and calls the virtual SetTypeface.
		static void n_SetTypeface_Landroid_graphics_Typeface_ (IntPtr jnienv, IntPtr native__this, IntPtr native_font)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Renveto.Widget.Pickerview.View.RENVETOPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var font = global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (native_font, JniHandleOwnership.DoNotTransfer);
			__this.SetTypeface (font);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.view']/class[@name='RENVETOPickerView']/method[@name='setTypeface' and count(parameter)=1 and parameter[1][@type='android.graphics.Typeface']]"
		[Register ("setTypeface", "(Landroid/graphics/Typeface;)V", "GetSetTypeface_Landroid_graphics_Typeface_Handler")]
		public virtual unsafe void SetTypeface (global::Android.Graphics.Typeface font)
		{
			// Signature takes an android.graphics.Typeface and returns void.
			const string __id = "setTypeface.(Landroid/graphics/Typeface;)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null is sent as a null Java reference; otherwise the Typeface wrapper's handle
				// is passed.
				__args [0] = new JniArgumentValue ((font == null) ? IntPtr.Zero : ((global::Java.Lang.Object) font).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the Typeface wrapper reachable until Java has returned.
				global::System.GC.KeepAlive (font);
			}
		}

		// Weak reference to the implementor that the OptionsSelectChange event handed to Java
		// through SetOptionsSelectChangeListener. Being weak, it does not by itself keep that
		// implementor alive.
		WeakReference weak_implementor_SetOptionsSelectChangeListener;
		// Turns the Java listener into a C# event. When the add accessor finds no live
		// implementor, it creates one, registers it with SetOptionsSelectChangeListener and
		// records it; every added handler is then attached to that implementor. Removing a handler
		// detaches it.
		public event EventHandler<global::Com.Renveto.Widget.Pickerview.Listener.OptionsSelectChangeEventArgs> OptionsSelectChange {
			add {
				// Passes the field by ref so the helper can replace the weak reference when a new
				// implementor is created.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListener, global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListenerImplementor> (
						ref weak_implementor_SetOptionsSelectChangeListener,
						__CreateIOnOptionsSelectChangeListenerImplementor,
						SetOptionsSelectChangeListener,
						__h => __h.Handler += value);
			}
			remove {
				// IOnOptionsSelectChangeListenerImplementor.__IsEmpty decides when no handlers
				// remain. Only then is SetOptionsSelectChangeListener(null) called, so removing
				// one of several handlers leaves the Java listener in place.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListener, global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListenerImplementor> (
						ref weak_implementor_SetOptionsSelectChangeListener,
						global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListenerImplementor.__IsEmpty,
						__v => SetOptionsSelectChangeListener (null),
						__h => __h.Handler -= value);
			}
		}

		// Factory given to the add accessor, which calls it when a new implementor is needed; the
		// implementor is constructed with this view.
		global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListenerImplementor __CreateIOnOptionsSelectChangeListenerImplementor ()
		{
			return new global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListenerImplementor (this);
		}
	}
}
