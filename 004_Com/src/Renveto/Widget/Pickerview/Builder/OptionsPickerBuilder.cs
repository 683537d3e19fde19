/*
 * Lets managed code drive a Java options-picker builder. Each configuration method forwards its
 * arguments over JNI to the Java method of the same name and returns the builder reference Java
 * hands back, so calls can be chained until Build returns an OptionsPickerView. All calls go
 * through the shared _members table, keyed by "name.signature" strings that must match the Java
 * declarations exactly. Each Java method also has a cached delegate, a handler getter named in its
 * Register attribute and an n_ callback, so Java can call into overrides on a managed subclass.
 * The public constructor must have produced a Java object before any method is called on it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renveto.Widget.Pickerview.Builder
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']"
	[Register ("com/renveto/widget/pickerview/builder/OptionsPickerBuilder", DoNotGenerateAcw=true)]
	public class OptionsPickerBuilder : global::Java.Lang.Object
	{
		/// <summary>
		/// Shared JNI peer table for the Java class named here, paired with this managed type.
		/// Every constructor call, method call and threshold property below reads from it. It
		/// resolves each "name.signature" key to a Java method the first time that key is used.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/pickerview/builder/OptionsPickerBuilder", typeof (OptionsPickerBuilder));

		/// <summary>
		/// Raw handle of the Java class object, read from the same peer table. Being internal, it
		/// is visible only inside this assembly.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands the shared table to the base Java.Lang.Object, which uses it for member lookups on
		/// this instance.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class handle the base type uses when it decides how calls on this instance are
		/// dispatched.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type paired with the Java class. An instance whose GetType differs from it is a
		/// managed subclass, and calls made through _members then go non-virtually to this class's
		/// Java methods.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wrapping constructor. The runtime uses it to give a managed peer to a Java builder that
		/// already exists, such as a reference returned by one of the setters. transfer states
		/// whether this object takes over the given JNI reference or leaves it to the caller.
		/// </summary>
		protected OptionsPickerBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/constructor[@name='OptionsPickerBuilder' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.renveto.widget.pickerview.listener.OnOptionsSelectListener']]"
		[Register (".ctor", "(Landroid/content/Context;Lcom/renveto/widget/pickerview/listener/OnOptionsSelectListener;)V", "")]
		public unsafe OptionsPickerBuilder (global::Android.Content.Context context, global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectListener listener)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The handle can already be non-zero here when the Java side created the object first
			// and is now activating this managed peer. Returning early keeps the Java constructor
			// from running a second time on the same object.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			try {
				// Two argument slots on the stack, in the order of the constructor signature:
				// context first, listener second. The pointer is valid only while this method runs
				// and must not be stored.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null context or listener is sent as a Java null rather than rejected here.
				// Whether that is accepted is decided by the Java constructor.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				// Starts creation for this.GetType() rather than for this class, so a managed
				// subclass gets the Java object that matches its own type.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Lcom/renveto/widget/pickerview/listener/OnOptionsSelectListener;)V", this.GetType (), __args);
				// The handle has to be attached before FinishCreateInstance runs against this
				// peer. TransferLocalRef lets the peer take over the local reference Java returned
				// and keep its own lasting reference in its place.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction with the same signature string and the same argument
				// slots as the start call. The two calls must agree, or a different constructor
				// would be used.
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Lcom/renveto/widget/pickerview/listener/OnOptionsSelectListener;)V", this, __args);
			} finally {
				// Only raw handles went to Java, so context and listener must stay reachable until
				// the call is over. Otherwise the garbage collector could release them mid-call.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls into AddOnCancelClickListener. It stays null until the
		/// handler getter first runs, then holds the one delegate for the life of the process.
		/// </summary>
		static Delegate cb_addOnCancelClickListener_Landroid_view_View_OnClickListener_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of AddOnCancelClickListener. The runtime looks it up by
		/// that name when it needs a native entry point for a managed override of the method.
		/// </summary>
		static Delegate GetAddOnCancelClickListener_Landroid_view_View_OnClickListener_Handler ()
		{
			// Creates the delegate only once. The static field keeps it referenced while native
			// code may still call through it.
			if (cb_addOnCancelClickListener_Landroid_view_View_OnClickListener_ == null)
				cb_addOnCancelClickListener_Landroid_view_View_OnClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_AddOnCancelClickListener_Landroid_view_View_OnClickListener_);
			return cb_addOnCancelClickListener_Landroid_view_View_OnClickListener_;
		}

		/// <summary>
		/// Entry point for Java calls to addOnCancelClickListener on an object whose managed type
		/// overrides it. Java references become managed peers, the virtual method runs, and the
		/// result goes back as a local reference.
		/// </summary>
		static IntPtr n_AddOnCancelClickListener_Landroid_view_View_OnClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cancelListener)
		{
			// DoNotTransfer is used because both references belong to the Java caller, so the
			// managed wrappers must not delete them.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Maps the incoming listener reference to a managed View.IOnClickListener. A Java null
			// arrives here as IntPtr.Zero.
			global::Android.Views.View.IOnClickListener cancelListener = global::Java.Lang.Object.GetObject<global::Android.Views.View.IOnClickListener> (native_cancelListener, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual method rather than Java directly, so a subclass override gets the
			// call.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.AddOnCancelClickListener (cancelListener);
			// Java expects a local reference as the return value, so one is made from the builder
			// that was returned.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='addOnCancelClickListener' and count(parameter)=1 and parameter[1][@type='android.view.View.OnClickListener']]"
		[Register ("addOnCancelClickListener", "(Landroid/view/View$OnClickListener;)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetAddOnCancelClickListener_Landroid_view_View_OnClickListener_Handler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder AddOnCancelClickListener (global::Android.Views.View.IOnClickListener cancelListener)
		{
			try {
				// Single slot that holds the listener's handle, or IntPtr.Zero, which Java sees as
				// null, when cancelListener is null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((cancelListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cancelListener).Handle);
				// The key string is written inline here instead of as a const, but it must still
				// match the Java name and signature exactly. When this object is a managed
				// subclass, the call goes non-virtually to the bound Java method, so an override
				// that calls base does not recurse.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("addOnCancelClickListener.(Landroid/view/View$OnClickListener;)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", this, __args);
				// The wrapper takes over the local reference Java returned. If a managed peer for
				// that Java object already exists, GetObject gives that peer back instead of a new
				// one.
				return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps cancelListener alive until the Java call has returned, since only its raw
				// handle was passed.
				global::System.GC.KeepAlive (cancelListener);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls into Build. It is filled by GetBuildHandler on first use.
		/// </summary>
		static Delegate cb_build;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of Build, and reached by that name rather than by a
		/// direct call.
		/// </summary>
		static Delegate GetBuildHandler ()
		{
			// Lazy, one-time creation. Later calls return the same delegate.
			if (cb_build == null)
				cb_build = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Build);
			return cb_build;
		}

		/// <summary>
		/// Routes Java's build() to a managed override. It returns the OptionsPickerView's handle
		/// as a local reference, because the JNI caller expects one.
		/// </summary>
		static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
		{
			// The Java caller owns native__this, so the lookup leaves that reference untouched.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The virtual call lets a subclass replace how the view is produced.
			global::Com.Renveto.Widget.Pickerview.View.OptionsPickerView __ret = __this.Build ();
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='build' and count(parameter)=0]"
		[Register ("build", "()Lcom/renveto/widget/pickerview/view/OptionsPickerView;", "GetBuildHandler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.View.OptionsPickerView Build ()
		{
			// Key for the no-argument build method, which returns an OptionsPickerView rather than
			// the builder.
			const string __id = "build.()Lcom/renveto/widget/pickerview/view/OptionsPickerView;";
			// With no arguments, null is passed as the argument pointer and no stack slots are
			// allocated.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Wraps the Java view and takes over its local reference, so the caller receives a
			// managed OptionsPickerView.
			return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.View.OptionsPickerView> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for Java calls into IsCenterLabel. It stays null until the handler getter
		/// named in the Register attribute first runs.
		/// </summary>
		static Delegate cb_isCenterLabel_Z;
#pragma warning disable 0169
		/// <summary>
		/// Reached by name through the Register attribute when a managed subclass overrides
		/// IsCenterLabel.
		/// </summary>
		static Delegate GetIsCenterLabel_ZHandler ()
		{
			// Built once and then reused. The static field keeps it referenced for native code.
			if (cb_isCenterLabel_Z == null)
				cb_isCenterLabel_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_IsCenterLabel_Z);
			return cb_isCenterLabel_Z;
		}

		/// <summary>
		/// The Java boolean arrives as a C# bool, so it is forwarded without conversion.
		/// </summary>
		static IntPtr n_IsCenterLabel_Z (IntPtr jnienv, IntPtr native__this, bool isCenterLabel)
		{
			// Looks up the managed peer for the calling Java object without taking over its
			// reference.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Goes through the virtual method, so an override sees the flag first.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.IsCenterLabel (isCenterLabel);
			// Returns the builder to Java as a fresh local reference.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='isCenterLabel' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("isCenterLabel", "(Z)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetIsCenterLabel_ZHandler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder IsCenterLabel (bool isCenterLabel)
		{
			// The key joins the Java name and its JNI signature. "(Z)" marks a single Java boolean
			// argument, and the key must change if the Java parameter type does.
			const string __id = "isCenterLabel.(Z)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The flag is copied by value into the slot. Nothing has to be kept alive afterward,
			// which is why this method has no try/finally.
			__args [0] = new JniArgumentValue (isCenterLabel);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the builder reference Java returns and takes over its local reference.
			return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for Java calls into IsDialog. It starts out null.
		/// </summary>
		static Delegate cb_isDialog_Z;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attribute of IsDialog, and reached by that name only.
		/// </summary>
		static Delegate GetIsDialog_ZHandler ()
		{
			// The delegate is created once on the first request and shared after that.
			if (cb_isDialog_Z == null)
				cb_isDialog_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_IsDialog_Z);
			return cb_isDialog_Z;
		}

		/// <summary>
		/// Java-to-managed path for isDialog: the Java peer is mapped to its managed object, and
		/// the flag goes to the virtual method unchanged.
		/// </summary>
		static IntPtr n_IsDialog_Z (IntPtr jnienv, IntPtr native__this, bool isDialog)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The virtual call dispatches to a managed override when one exists.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.IsDialog (isDialog);
			// The returned builder goes back to Java as a local reference.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='isDialog' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("isDialog", "(Z)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetIsDialog_ZHandler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder IsDialog (bool isDialog)
		{
			// Key for the boolean overload of isDialog. It has to match the Java method exactly or
			// the lookup fails.
			const string __id = "isDialog.(Z)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A true or false value is passed straight through as a Java boolean.
			__args [0] = new JniArgumentValue (isDialog);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the returned builder so the next chained call can use it.
			return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for Java calls into IsRestoreItem, filled on first use.
		/// </summary>
		static Delegate cb_isRestoreItem_Z;
#pragma warning disable 0169
		/// <summary>
		/// Returned to the runtime by name when IsRestoreItem is overridden in managed code.
		/// </summary>
		static Delegate GetIsRestoreItem_ZHandler ()
		{
			// Lazy initialization keeps a single delegate per process.
			if (cb_isRestoreItem_Z == null)
				cb_isRestoreItem_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_IsRestoreItem_Z);
			return cb_isRestoreItem_Z;
		}

		/// <summary>
		/// Callback for Java calls to isRestoreItem. It passes the flag on and returns the
		/// resulting builder as a local reference.
		/// </summary>
		static IntPtr n_IsRestoreItem_Z (IntPtr jnienv, IntPtr native__this, bool isRestoreItem)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Runs the virtual member, so a subclass can intercept the restore flag.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.IsRestoreItem (isRestoreItem);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='isRestoreItem' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("isRestoreItem", "(Z)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetIsRestoreItem_ZHandler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder IsRestoreItem (bool isRestoreItem)
		{
			// Key with signature "(Z)" for the single boolean argument of isRestoreItem.
			const string __id = "isRestoreItem.(Z)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The bool goes by value into one stack slot.
			__args [0] = new JniArgumentValue (isRestoreItem);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Takes over the returned local reference by wrapping it as a builder.
			return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for Java calls into SetBackgroundId, which is marked obsolete.
		/// </summary>
		static Delegate cb_setBackgroundId_I;
#pragma warning disable 0169
		/// <summary>
		/// Marked obsolete like the public method, so using it from C# gives a compiler warning.
		/// Reflection still finds it by the name in the Register attribute.
		/// </summary>
		[global::System.Obsolete]
		static Delegate GetSetBackgroundId_IHandler ()
		{
			// Filled once and then reused for every later request.
			if (cb_setBackgroundId_I == null)
				cb_setBackgroundId_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetBackgroundId_I);
			return cb_setBackgroundId_I;
		}

		/// <summary>
		/// The callback is also obsolete-marked. It forwards backgroundId unchanged to the virtual
		/// method and returns the builder to Java.
		/// </summary>
		[global::System.Obsolete]
		static IntPtr n_SetBackgroundId_I (IntPtr jnienv, IntPtr native__this, int backgroundId)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls the obsolete virtual method, so an override on a subclass still runs.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetBackgroundId (backgroundId);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setBackgroundId' and count(parameter)=1 and parameter[1][@type='int']]"
		[Obsolete ("deprecated")]
		[Register ("setBackgroundId", "(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetBackgroundId_IHandler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetBackgroundId (int backgroundId)
		{
			// backgroundId goes through the "(I)" signature as a 32-bit Java int. The Obsolete
			// attribute on this method only warns at compile time and does not change what is
			// sent.
			const string __id = "setBackgroundId.(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The int is copied unchanged into the single argument slot.
			__args [0] = new JniArgumentValue (backgroundId);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the builder Java returns, taking over its local reference.
			return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for Java calls into SetBgColor, filled on first use.
		/// </summary>
		static Delegate cb_setBgColor_I;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of SetBgColor, so the runtime can look it up by that
		/// name.
		/// </summary>
		static Delegate GetSetBgColor_IHandler ()
		{
			// Created once, then returned from the static field on each later request.
			if (cb_setBgColor_I == null)
				cb_setBgColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetBgColor_I);
			return cb_setBgColor_I;
		}

		/// <summary>
		/// Java passes bgColorWheel as a plain int, and it reaches the virtual method unchanged.
		/// </summary>
		static IntPtr n_SetBgColor_I (IntPtr jnienv, IntPtr native__this, int bgColorWheel)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards to the virtual method so a managed override can adjust the color.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetBgColor (bgColorWheel);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setBgColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setBgColor", "(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetBgColor_IHandler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetBgColor (int bgColorWheel)
		{
			// Key for setBgColor with one Java int argument.
			const string __id = "setBgColor.(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The int is sent as is. If a packed ARGB color is meant, 0xFFFF0000 has to be written
			// as unchecked((int)0xFFFF0000) in C#, and Java then receives -65536.
			__args [0] = new JniArgumentValue (bgColorWheel);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the returned builder reference for chaining.
			return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for Java calls into SetCancelColor.
		/// </summary>
		static Delegate cb_setCancelColor_I;
#pragma warning disable 0169
		/// <summary>
		/// Handler reached through the name given in the Register attribute of SetCancelColor.
		/// </summary>
		static Delegate GetSetCancelColor_IHandler ()
		{
			// One delegate per process, created lazily.
			if (cb_setCancelColor_I == null)
				cb_setCancelColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetCancelColor_I);
			return cb_setCancelColor_I;
		}

		/// <summary>
		/// Callback for setCancelColor. It maps the Java peer, forwards textColorCancel and returns
		/// the builder as a local reference.
		/// </summary>
		static IntPtr n_SetCancelColor_I (IntPtr jnienv, IntPtr native__this, int textColorCancel)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The virtual dispatch means a managed subclass's version runs here.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetCancelColor (textColorCancel);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setCancelColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setCancelColor", "(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetCancelColor_IHandler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetCancelColor (int textColorCancel)
		{
			// Key joining the Java name setCancelColor with its "(I)" signature.
			const string __id = "setCancelColor.(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// textColorCancel is passed by value as a Java int, with no range check on this side.
			__args [0] = new JniArgumentValue (textColorCancel);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// The wrapper takes over the local reference Java returned.
			return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for Java calls into SetCancelText.
		/// </summary>
		static Delegate cb_setCancelText_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of SetCancelText.
		/// </summary>
		static Delegate GetSetCancelText_Ljava_lang_String_Handler ()
		{
			// Built only the first time it is requested.
			if (cb_setCancelText_Ljava_lang_String_ == null)
				cb_setCancelText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetCancelText_Ljava_lang_String_);
			return cb_setCancelText_Ljava_lang_String_;
		}

		/// <summary>
		/// The Java string arrives as a reference. It is turned into a managed string before the
		/// virtual method is called.
		/// </summary>
		static IntPtr n_SetCancelText_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_textContentCancel)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string's characters into a managed string, leaving the caller's
			// reference in place.
			string textContentCancel = JNIEnv.GetString (native_textContentCancel, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual method with the managed string, so an override sees ordinary C#
			// text.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetCancelText (textContentCancel);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setCancelText' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setCancelText", "(Ljava/lang/String;)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetCancelText_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetCancelText (string textContentCancel)
		{
			// Creates a Java string local reference from textContentCancel before the try block,
			// so the finally block only ever releases a reference that was made.
			IntPtr native_textContentCancel = JNIEnv.NewString (textContentCancel);
			try {
				// Key for setCancelText, which takes one java.lang.String.
				const string __id = "setCancelText.(Ljava/lang/String;)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The slot holds the new Java string's handle, not the managed string.
				__args [0] = new JniArgumentValue (native_textContentCancel);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned builder and takes over its local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the string's local reference whether the call returns or throws. Java
				// code that keeps the string holds its own reference, so only this method's handle
				// is released.
				JNIEnv.DeleteLocalRef (native_textContentCancel);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls into SetContentTextSize.
		/// </summary>
		static Delegate cb_setContentTextSize_I;
#pragma warning disable 0169
		/// <summary>
		/// Handler the runtime finds by the name in the Register attribute of SetContentTextSize.
		/// </summary>
		static Delegate GetSetContentTextSize_IHandler ()
		{
			// Lazy, single creation of the delegate.
			if (cb_setContentTextSize_I == null)
				cb_setContentTextSize_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetContentTextSize_I);
			return cb_setContentTextSize_I;
		}

		/// <summary>
		/// Forwards textSizeContent from Java unchanged to the virtual method.
		/// </summary>
		static IntPtr n_SetContentTextSize_I (IntPtr jnienv, IntPtr native__this, int textSizeContent)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The virtual call allows an override to change the size before it reaches Java.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetContentTextSize (textSizeContent);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setContentTextSize' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setContentTextSize", "(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetContentTextSize_IHandler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetContentTextSize (int textSizeContent)
		{
			// Key for setContentTextSize with one int argument.
			const string __id = "setContentTextSize.(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The size is copied into the slot as a Java int. Its unit and range are decided by
			// the Java method.
			__args [0] = new JniArgumentValue (textSizeContent);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the returned builder for the next call in the chain.
			return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for Java calls into SetCyclic, which takes three flags.
		/// </summary>
		static Delegate cb_setCyclic_ZZZ;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of SetCyclic.
		/// </summary>
		static Delegate GetSetCyclic_ZZZHandler ()
		{
			// Created once; later calls return the cached delegate.
			if (cb_setCyclic_ZZZ == null)
				cb_setCyclic_ZZZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZZZ_L) n_SetCyclic_ZZZ);
			return cb_setCyclic_ZZZ;
		}

		/// <summary>
		/// The three Java booleans arrive in declaration order as cyclic1, cyclic2 and cyclic3, and
		/// are forwarded in that same order.
		/// </summary>
		static IntPtr n_SetCyclic_ZZZ (IntPtr jnienv, IntPtr native__this, bool cyclic1, bool cyclic2, bool cyclic3)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The order must not change on the way through, or the flags would land on the wrong
			// position.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetCyclic (cyclic1, cyclic2, cyclic3);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setCyclic' and count(parameter)=3 and parameter[1][@type='boolean'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean']]"
		[Register ("setCyclic", "(ZZZ)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetCyclic_ZZZHandler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetCyclic (bool cyclic1, bool cyclic2, bool cyclic3)
		{
			// The "(ZZZ)" signature lists three Java booleans, matching the three parameters one
			// to one.
			const string __id = "setCyclic.(ZZZ)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;";
			// Three stack slots, filled in parameter order.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			// For example, SetCyclic(true, false, false) fills the slots as true, false, false,
			// and Java receives the flags in that order.
			__args [0] = new JniArgumentValue (cyclic1);
			__args [1] = new JniArgumentValue (cyclic2);
			__args [2] = new JniArgumentValue (cyclic3);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the returned builder reference.
			return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for Java calls into SetDecorView.
		/// </summary>
		static Delegate cb_setDecorView_Landroid_view_ViewGroup_;
#pragma warning disable 0169
		/// <summary>
		/// Handler reached by name through the Register attribute of SetDecorView.
		/// </summary>
		static Delegate GetSetDecorView_Landroid_view_ViewGroup_Handler ()
		{
			// Filled lazily and kept for the life of the process.
			if (cb_setDecorView_Landroid_view_ViewGroup_ == null)
				cb_setDecorView_Landroid_view_ViewGroup_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetDecorView_Landroid_view_ViewGroup_);
			return cb_setDecorView_Landroid_view_ViewGroup_;
		}

		/// <summary>
		/// Maps the incoming ViewGroup reference to a managed wrapper, calls the virtual method and
		/// returns the builder as a local reference.
		/// </summary>
		static IntPtr n_SetDecorView_Landroid_view_ViewGroup_ (IntPtr jnienv, IntPtr native__this, IntPtr native_decorView)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java still owns the decorView reference, so DoNotTransfer leaves it alone.
			global::Android.Views.ViewGroup decorView = global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup> (native_decorView, JniHandleOwnership.DoNotTransfer);
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetDecorView (decorView);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setDecorView' and count(parameter)=1 and parameter[1][@type='android.view.ViewGroup']]"
		[Register ("setDecorView", "(Landroid/view/ViewGroup;)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetDecorView_Landroid_view_ViewGroup_Handler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetDecorView (global::Android.Views.ViewGroup decorView)
		{
			// The try/finally exists only to keep decorView alive through the call.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null decorView is sent as IntPtr.Zero, which Java sees as null.
				__args [0] = new JniArgumentValue ((decorView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) decorView).Handle);
				// Inline key for setDecorView taking an android.view.ViewGroup.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setDecorView.(Landroid/view/ViewGroup;)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", this, __args);
				// Takes over the builder's local reference by wrapping it.
				return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The garbage collector must not release decorView while Java is using its raw
				// handle.
				global::System.GC.KeepAlive (decorView);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls into SetDividerColor.
		/// </summary>
		static Delegate cb_setDividerColor_I;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of SetDividerColor.
		/// </summary>
		static Delegate GetSetDividerColor_IHandler ()
		{
			// Created on the first request and reused afterward.
			if (cb_setDividerColor_I == null)
				cb_setDividerColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetDividerColor_I);
			return cb_setDividerColor_I;
		}

		/// <summary>
		/// Forwards the dividerColor int unchanged from Java to the virtual method.
		/// </summary>
		static IntPtr n_SetDividerColor_I (IntPtr jnienv, IntPtr native__this, int dividerColor)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The virtual dispatch lets a subclass see or change the color.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetDividerColor (dividerColor);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setDividerColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setDividerColor", "(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetDividerColor_IHandler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetDividerColor (int dividerColor)
		{
			// Key for setDividerColor with one int.
			const string __id = "setDividerColor.(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The color value is copied by value, so nothing has to be kept alive afterward.
			__args [0] = new JniArgumentValue (dividerColor);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the builder Java returns.
			return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for Java calls into SetDividerType.
		/// </summary>
		static Delegate cb_setDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_;
#pragma warning disable 0169
		/// <summary>
		/// Handler the runtime finds through the Register attribute of SetDividerType.
		/// </summary>
		static Delegate GetSetDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_Handler ()
		{
			// Created once; the static field keeps it reachable.
			if (cb_setDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_ == null)
				cb_setDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_);
			return cb_setDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_;
		}

		/// <summary>
		/// The divider type arrives as a Java object reference, not a number, and is mapped to its
		/// managed WheelView.DividerType wrapper.
		/// </summary>
		static IntPtr n_SetDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dividerType)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer: the Java caller still owns the dividerType reference.
			global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.DividerType dividerType = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.DividerType> (native_dividerType, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual member so an override can react to the chosen type.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetDividerType (dividerType);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setDividerType' and count(parameter)=1 and parameter[1][@type='com.renveto.widget.pickerview.contrarywind.view.WheelView.DividerType']]"
		[Register ("setDividerType", "(Lcom/renveto/widget/pickerview/contrarywind/view/WheelView$DividerType;)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetDividerType_Lcom_renveto_widget_pickerview_contrarywind_view_WheelView_DividerType_Handler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetDividerType (global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.DividerType dividerType)
		{
			// The try/finally only keeps dividerType reachable during the call.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// dividerType is a Java object, so its handle is passed. null becomes a Java null.
				__args [0] = new JniArgumentValue ((dividerType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dividerType).Handle);
				// The inline key names the nested Java type with a '$' separator, as JNI
				// signatures require.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setDividerType.(Lcom/renveto/widget/pickerview/contrarywind/view/WheelView$DividerType;)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", this, __args);
				// Wraps the returned builder and takes over its local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps dividerType alive until Java has finished with its handle.
				global::System.GC.KeepAlive (dividerType);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls into SetLabels, which takes three strings.
		/// </summary>
		static Delegate cb_setLabels_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of SetLabels.
		/// </summary>
		static Delegate GetSetLabels_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// Lazily created and then shared.
			if (cb_setLabels_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setLabels_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_SetLabels_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_setLabels_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Each of the three Java string references is converted separately into a managed string
		/// before the virtual call.
		/// </summary>
		static IntPtr n_SetLabels_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_label1, IntPtr native_label2, IntPtr native_label3)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The conversions do not take over the caller's references, which stay valid for Java.
			string label1 = JNIEnv.GetString (native_label1, JniHandleOwnership.DoNotTransfer);
			string label2 = JNIEnv.GetString (native_label2, JniHandleOwnership.DoNotTransfer);
			string label3 = JNIEnv.GetString (native_label3, JniHandleOwnership.DoNotTransfer);
			// The labels are passed in their original order, label1 through label3.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetLabels (label1, label2, label3);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setLabels' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register ("setLabels", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetLabels_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetLabels (string label1, string label2, string label3)
		{
			// Three Java string local references are made, in parameter order, before the try
			// block so that the finally block can release all of them.
			IntPtr native_label1 = JNIEnv.NewString (label1);
			IntPtr native_label2 = JNIEnv.NewString (label2);
			IntPtr native_label3 = JNIEnv.NewString (label3);
			try {
				// The signature lists three java.lang.String parameters, one for each label.
				const string __id = "setLabels.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;";
				// Three slots, filled in the same order as the parameters.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// Each slot takes the handle of the matching Java string, not the managed string.
				__args [0] = new JniArgumentValue (native_label1);
				__args [1] = new JniArgumentValue (native_label2);
				__args [2] = new JniArgumentValue (native_label3);
				// One Java call carries all three labels at once.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// All three local references are deleted after the call, even if it throws, so
				// repeated calls do not use up the local reference table.
				JNIEnv.DeleteLocalRef (native_label1);
				JNIEnv.DeleteLocalRef (native_label2);
				JNIEnv.DeleteLocalRef (native_label3);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls into SetLayoutRes.
		/// </summary>
		static Delegate cb_setLayoutRes_ILcom_renveto_widget_pickerview_listener_CustomListener_;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attribute of SetLayoutRes.
		/// </summary>
		static Delegate GetSetLayoutRes_ILcom_renveto_widget_pickerview_listener_CustomListener_Handler ()
		{
			// Created once, on first request.
			if (cb_setLayoutRes_ILcom_renveto_widget_pickerview_listener_CustomListener_ == null)
				cb_setLayoutRes_ILcom_renveto_widget_pickerview_listener_CustomListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_L) n_SetLayoutRes_ILcom_renveto_widget_pickerview_listener_CustomListener_);
			return cb_setLayoutRes_ILcom_renveto_widget_pickerview_listener_CustomListener_;
		}

		/// <summary>
		/// res arrives as an int and listener as a reference. Only the listener needs a managed
		/// wrapper.
		/// </summary>
		static IntPtr n_SetLayoutRes_ILcom_renveto_widget_pickerview_listener_CustomListener_ (IntPtr jnienv, IntPtr native__this, int res, IntPtr native_listener)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer leaves the caller's listener reference untouched.
			global::Com.Renveto.Widget.Pickerview.Listener.ICustomListener listener = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Listener.ICustomListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			// Forwards both values to the virtual method in the same order.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetLayoutRes (res, listener);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setLayoutRes' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.renveto.widget.pickerview.listener.CustomListener']]"
		[Register ("setLayoutRes", "(ILcom/renveto/widget/pickerview/listener/CustomListener;)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetLayoutRes_ILcom_renveto_widget_pickerview_listener_CustomListener_Handler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetLayoutRes (int res, global::Com.Renveto.Widget.Pickerview.Listener.ICustomListener listener)
		{
			// Only listener needs keeping alive, since res is an int copied by value.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// res takes the first slot, matching the "I" that opens the signature.
				__args [0] = new JniArgumentValue (res);
				// listener takes the second slot; null is sent as a Java null.
				__args [1] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				// Inline key for setLayoutRes taking an int followed by a CustomListener.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setLayoutRes.(ILcom/renveto/widget/pickerview/listener/CustomListener;)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", this, __args);
				// Wraps the builder reference Java returns.
				return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// listener stays reachable until the Java call returns.
				global::System.GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls into SetLineSpacingMultiplier.
		/// </summary>
		static Delegate cb_setLineSpacingMultiplier_F;
#pragma warning disable 0169
		/// <summary>
		/// Handler reached through the Register attribute of SetLineSpacingMultiplier.
		/// </summary>
		static Delegate GetSetLineSpacingMultiplier_FHandler ()
		{
			// Built once and reused afterward.
			if (cb_setLineSpacingMultiplier_F == null)
				cb_setLineSpacingMultiplier_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_L) n_SetLineSpacingMultiplier_F);
			return cb_setLineSpacingMultiplier_F;
		}

		/// <summary>
		/// The Java float arrives as a C# float, with no conversion.
		/// </summary>
		static IntPtr n_SetLineSpacingMultiplier_F (IntPtr jnienv, IntPtr native__this, float lineSpacingMultiplier)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The virtual call lets an override adjust the multiplier.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetLineSpacingMultiplier (lineSpacingMultiplier);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setLineSpacingMultiplier' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("setLineSpacingMultiplier", "(F)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetLineSpacingMultiplier_FHandler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetLineSpacingMultiplier (float lineSpacingMultiplier)
		{
			// The "(F)" signature marks a single 32-bit Java float.
			const string __id = "setLineSpacingMultiplier.(F)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The float is copied unchanged. For example, 1.5f reaches Java as 1.5.
			__args [0] = new JniArgumentValue (lineSpacingMultiplier);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the returned builder for chaining.
			return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for Java calls into SetOptionsSelectChangeListener.
		/// </summary>
		static Delegate cb_setOptionsSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnOptionsSelectChangeListener_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of SetOptionsSelectChangeListener.
		/// </summary>
		static Delegate GetSetOptionsSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnOptionsSelectChangeListener_Handler ()
		{
			// Created lazily and then kept in the static field.
			if (cb_setOptionsSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnOptionsSelectChangeListener_ == null)
				cb_setOptionsSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnOptionsSelectChangeListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetOptionsSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnOptionsSelectChangeListener_);
			return cb_setOptionsSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnOptionsSelectChangeListener_;
		}

		/// <summary>
		/// Maps the incoming listener reference to its managed interface, runs the virtual method
		/// and returns the builder as a local reference.
		/// </summary>
		static IntPtr n_SetOptionsSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnOptionsSelectChangeListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The caller keeps ownership of the listener reference.
			global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListener listener = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetOptionsSelectChangeListener (listener);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setOptionsSelectChangeListener' and count(parameter)=1 and parameter[1][@type='com.renveto.widget.pickerview.listener.OnOptionsSelectChangeListener']]"
		[Register ("setOptionsSelectChangeListener", "(Lcom/renveto/widget/pickerview/listener/OnOptionsSelectChangeListener;)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetOptionsSelectChangeListener_Lcom_renveto_widget_pickerview_listener_OnOptionsSelectChangeListener_Handler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetOptionsSelectChangeListener (global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListener listener)
		{
			// The try/finally only keeps listener reachable during the call.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The listener's handle, or a Java null, goes into the single slot.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				// Inline key naming the OnOptionsSelectChangeListener parameter type.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setOptionsSelectChangeListener.(Lcom/renveto/widget/pickerview/listener/OnOptionsSelectChangeListener;)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", this, __args);
				// Takes over the builder's local reference by wrapping it.
				return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps listener alive until Java has used its raw handle.
				global::System.GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls into SetOutSideCancelable.
		/// </summary>
		static Delegate cb_setOutSideCancelable_Z;
#pragma warning disable 0169
		/// <summary>
		/// Handler looked up by the name in the Register attribute of SetOutSideCancelable.
		/// </summary>
		static Delegate GetSetOutSideCancelable_ZHandler ()
		{
			// Made once and then reused.
			if (cb_setOutSideCancelable_Z == null)
				cb_setOutSideCancelable_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetOutSideCancelable_Z);
			return cb_setOutSideCancelable_Z;
		}

		/// <summary>
		/// The cancelable flag is passed straight on to the virtual method.
		/// </summary>
		static IntPtr n_SetOutSideCancelable_Z (IntPtr jnienv, IntPtr native__this, bool cancelable)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Virtual dispatch, so a managed override gets the flag.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetOutSideCancelable (cancelable);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setOutSideCancelable' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setOutSideCancelable", "(Z)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetOutSideCancelable_ZHandler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetOutSideCancelable (bool cancelable)
		{
			// Key for setOutSideCancelable with one boolean.
			const string __id = "setOutSideCancelable.(Z)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The flag is copied by value; there is nothing to keep alive.
			__args [0] = new JniArgumentValue (cancelable);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the builder reference returned by Java.
			return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for Java calls into SetOutSideColor.
		/// </summary>
		static Delegate cb_setOutSideColor_I;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of SetOutSideColor.
		/// </summary>
		static Delegate GetSetOutSideColor_IHandler ()
		{
			// Lazy, single creation.
			if (cb_setOutSideColor_I == null)
				cb_setOutSideColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetOutSideColor_I);
			return cb_setOutSideColor_I;
		}

		/// <summary>
		/// outSideColor reaches the virtual method unchanged as an int.
		/// </summary>
		static IntPtr n_SetOutSideColor_I (IntPtr jnienv, IntPtr native__this, int outSideColor)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The virtual call lets a subclass change the color.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetOutSideColor (outSideColor);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setOutSideColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setOutSideColor", "(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetOutSideColor_IHandler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetOutSideColor (int outSideColor)
		{
			// Key for setOutSideColor with one int.
			const string __id = "setOutSideColor.(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// As with the other int setters, a packed color above int.MaxValue must be cast with
			// unchecked before it is passed.
			__args [0] = new JniArgumentValue (outSideColor);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the returned builder.
			return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the one-int overload of SetSelectOptions. Each overload has its own
		/// cache field.
		/// </summary>
		static Delegate cb_setSelectOptions_I;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the "(I)" overload only, named in that overload's Register attribute.
		/// </summary>
		static Delegate GetSetSelectOptions_IHandler ()
		{
			// Created once for this overload.
			if (cb_setSelectOptions_I == null)
				cb_setSelectOptions_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetSelectOptions_I);
			return cb_setSelectOptions_I;
		}

		/// <summary>
		/// Java calls for setSelectOptions(int) land here and go on to the one-argument overload.
		/// </summary>
		static IntPtr n_SetSelectOptions_I (IntPtr jnienv, IntPtr native__this, int option1)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls the matching one-argument virtual overload, not one of the other two.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetSelectOptions (option1);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setSelectOptions' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setSelectOptions", "(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetSelectOptions_IHandler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetSelectOptions (int option1)
		{
			// The "(I)" key picks the one-int Java overload. A wrong key would call a different
			// overload or fail the lookup.
			const string __id = "setSelectOptions.(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// option1 is copied into the only slot.
			__args [0] = new JniArgumentValue (option1);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the builder Java returns.
			return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the two-int overload of SetSelectOptions, kept apart from the other
		/// overloads.
		/// </summary>
		static Delegate cb_setSelectOptions_II;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the "(II)" overload, named in its own Register attribute.
		/// </summary>
		static Delegate GetSetSelectOptions_IIHandler ()
		{
			// Built once, separately from the other overloads' delegates.
			if (cb_setSelectOptions_II == null)
				cb_setSelectOptions_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_L) n_SetSelectOptions_II);
			return cb_setSelectOptions_II;
		}

		/// <summary>
		/// Routes Java's two-argument setSelectOptions to the matching virtual overload.
		/// </summary>
		static IntPtr n_SetSelectOptions_II (IntPtr jnienv, IntPtr native__this, int option1, int option2)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Keeps option1 and option2 in order when forwarding them.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetSelectOptions (option1, option2);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setSelectOptions' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("setSelectOptions", "(II)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetSelectOptions_IIHandler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetSelectOptions (int option1, int option2)
		{
			// The "(II)" key picks the two-int Java overload.
			const string __id = "setSelectOptions.(II)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;";
			// Two slots, filled in parameter order.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// For example, SetSelectOptions(2, 0) puts 2 in slot 0 and 0 in slot 1.
			__args [0] = new JniArgumentValue (option1);
			__args [1] = new JniArgumentValue (option2);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the returned builder.
			return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the three-int overload of SetSelectOptions.
		/// </summary>
		static Delegate cb_setSelectOptions_III;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the "(III)" overload only.
		/// </summary>
		static Delegate GetSetSelectOptions_IIIHandler ()
		{
			// Lazily created once for this overload.
			if (cb_setSelectOptions_III == null)
				cb_setSelectOptions_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIII_L) n_SetSelectOptions_III);
			return cb_setSelectOptions_III;
		}

		/// <summary>
		/// Routes Java's three-argument setSelectOptions to the three-argument virtual overload.
		/// </summary>
		static IntPtr n_SetSelectOptions_III (IntPtr jnienv, IntPtr native__this, int option1, int option2, int option3)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The three values are forwarded in the order they arrived.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetSelectOptions (option1, option2, option3);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setSelectOptions' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("setSelectOptions", "(III)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetSelectOptions_IIIHandler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetSelectOptions (int option1, int option2, int option3)
		{
			// The "(III)" key picks the three-int Java overload, not the other two.
			const string __id = "setSelectOptions.(III)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;";
			// Three slots for option1, option2 and option3.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			// For example, SetSelectOptions(2, 0, 1) fills the slots as 2, 0, 1, and Java receives
			// them in that order.
			__args [0] = new JniArgumentValue (option1);
			__args [1] = new JniArgumentValue (option2);
			__args [2] = new JniArgumentValue (option3);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the builder reference Java returns.
			return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for Java calls into SetSubCalSize.
		/// </summary>
		static Delegate cb_setSubCalSize_I;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of SetSubCalSize.
		/// </summary>
		static Delegate GetSetSubCalSize_IHandler ()
		{
			// Created once and reused afterward.
			if (cb_setSubCalSize_I == null)
				cb_setSubCalSize_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetSubCalSize_I);
			return cb_setSubCalSize_I;
		}

		/// <summary>
		/// textSizeSubmitCancel is forwarded unchanged from Java.
		/// </summary>
		static IntPtr n_SetSubCalSize_I (IntPtr jnienv, IntPtr native__this, int textSizeSubmitCancel)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The virtual call lets an override change the size.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetSubCalSize (textSizeSubmitCancel);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setSubCalSize' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setSubCalSize", "(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetSubCalSize_IHandler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetSubCalSize (int textSizeSubmitCancel)
		{
			// Key for setSubCalSize with one int.
			const string __id = "setSubCalSize.(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The size goes into the slot by value.
			__args [0] = new JniArgumentValue (textSizeSubmitCancel);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the returned builder.
			return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for Java calls into SetSubmitColor.
		/// </summary>
		static Delegate cb_setSubmitColor_I;
#pragma warning disable 0169
		/// <summary>
		/// Handler reached through the Register attribute of SetSubmitColor.
		/// </summary>
		static Delegate GetSetSubmitColor_IHandler ()
		{
			// Lazily built and then shared.
			if (cb_setSubmitColor_I == null)
				cb_setSubmitColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetSubmitColor_I);
			return cb_setSubmitColor_I;
		}

		/// <summary>
		/// textColorConfirm arrives as an int and goes on to the virtual method.
		/// </summary>
		static IntPtr n_SetSubmitColor_I (IntPtr jnienv, IntPtr native__this, int textColorConfirm)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A managed override, if there is one, runs here.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetSubmitColor (textColorConfirm);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setSubmitColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setSubmitColor", "(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetSubmitColor_IHandler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetSubmitColor (int textColorConfirm)
		{
			// Key for setSubmitColor with one int.
			const string __id = "setSubmitColor.(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The color int is copied unchanged.
			__args [0] = new JniArgumentValue (textColorConfirm);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Takes over the builder's local reference.
			return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for Java calls into SetSubmitText.
		/// </summary>
		static Delegate cb_setSubmitText_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of SetSubmitText.
		/// </summary>
		static Delegate GetSetSubmitText_Ljava_lang_String_Handler ()
		{
			// One-time creation of the delegate.
			if (cb_setSubmitText_Ljava_lang_String_ == null)
				cb_setSubmitText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetSubmitText_Ljava_lang_String_);
			return cb_setSubmitText_Ljava_lang_String_;
		}

		/// <summary>
		/// The confirm text arrives as a Java string and is turned into managed text before the
		/// virtual call.
		/// </summary>
		static IntPtr n_SetSubmitText_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_textContentConfirm)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The characters are copied, and the caller's string reference is left in place.
			string textContentConfirm = JNIEnv.GetString (native_textContentConfirm, JniHandleOwnership.DoNotTransfer);
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetSubmitText (textContentConfirm);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setSubmitText' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setSubmitText", "(Ljava/lang/String;)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetSubmitText_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetSubmitText (string textContentConfirm)
		{
			// Creates the Java string before entering the try block, so the cleanup below always
			// has a reference to delete.
			IntPtr native_textContentConfirm = JNIEnv.NewString (textContentConfirm);
			try {
				// Key for setSubmitText with one java.lang.String.
				const string __id = "setSubmitText.(Ljava/lang/String;)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the Java string's handle in the single slot.
				__args [0] = new JniArgumentValue (native_textContentConfirm);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the builder Java returns.
				return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases this method's local reference to the string, even when the call throws.
				JNIEnv.DeleteLocalRef (native_textContentConfirm);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls into SetTextColorCenter.
		/// </summary>
		static Delegate cb_setTextColorCenter_I;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attribute of SetTextColorCenter.
		/// </summary>
		static Delegate GetSetTextColorCenter_IHandler ()
		{
			// Created once on first request.
			if (cb_setTextColorCenter_I == null)
				cb_setTextColorCenter_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetTextColorCenter_I);
			return cb_setTextColorCenter_I;
		}

		/// <summary>
		/// The int color from Java reaches the virtual method unchanged.
		/// </summary>
		static IntPtr n_SetTextColorCenter_I (IntPtr jnienv, IntPtr native__this, int textColorCenter)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Virtual dispatch lets a subclass step in.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetTextColorCenter (textColorCenter);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setTextColorCenter' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setTextColorCenter", "(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetTextColorCenter_IHandler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetTextColorCenter (int textColorCenter)
		{
			// Key for setTextColorCenter with one int.
			const string __id = "setTextColorCenter.(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The value is passed through as a Java int.
			__args [0] = new JniArgumentValue (textColorCenter);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the returned builder.
			return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for Java calls into SetTextColorOut.
		/// </summary>
		static Delegate cb_setTextColorOut_I;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of SetTextColorOut.
		/// </summary>
		static Delegate GetSetTextColorOut_IHandler ()
		{
			// Lazily created and kept in the static field.
			if (cb_setTextColorOut_I == null)
				cb_setTextColorOut_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetTextColorOut_I);
			return cb_setTextColorOut_I;
		}

		/// <summary>
		/// textColorOut is forwarded unchanged from Java.
		/// </summary>
		static IntPtr n_SetTextColorOut_I (IntPtr jnienv, IntPtr native__this, int textColorOut)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The virtual call lets an override change the value.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetTextColorOut (textColorOut);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setTextColorOut' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setTextColorOut", "(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetTextColorOut_IHandler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetTextColorOut (int textColorOut)
		{
			// Key for setTextColorOut with one int.
			const string __id = "setTextColorOut.(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Copied by value into the single slot.
			__args [0] = new JniArgumentValue (textColorOut);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the builder Java returns.
			return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for Java calls into SetTextXOffset, which takes three ints.
		/// </summary>
		static Delegate cb_setTextXOffset_III;
#pragma warning disable 0169
		/// <summary>
		/// Handler reached through the Register attribute of SetTextXOffset.
		/// </summary>
		static Delegate GetSetTextXOffset_IIIHandler ()
		{
			// Built once and then reused.
			if (cb_setTextXOffset_III == null)
				cb_setTextXOffset_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIII_L) n_SetTextXOffset_III);
			return cb_setTextXOffset_III;
		}

		/// <summary>
		/// The three offsets arrive in order as xoffset_one, xoffset_two and xoffset_three, and are
		/// passed on in the same order.
		/// </summary>
		static IntPtr n_SetTextXOffset_III (IntPtr jnienv, IntPtr native__this, int xoffset_one, int xoffset_two, int xoffset_three)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The order has to be kept, or the offsets would be swapped between positions.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetTextXOffset (xoffset_one, xoffset_two, xoffset_three);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setTextXOffset' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("setTextXOffset", "(III)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetTextXOffset_IIIHandler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetTextXOffset (int xoffset_one, int xoffset_two, int xoffset_three)
		{
			// "(III)" lists the three int offsets.
			const string __id = "setTextXOffset.(III)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;";
			// Three slots, filled in parameter order.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			// For example, SetTextXOffset(0, 10, -10) fills the slots as 0, 10, -10, and the
			// negative value is sent unchanged.
			__args [0] = new JniArgumentValue (xoffset_one);
			__args [1] = new JniArgumentValue (xoffset_two);
			__args [2] = new JniArgumentValue (xoffset_three);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the returned builder reference.
			return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for Java calls into SetTitleBgColor.
		/// </summary>
		static Delegate cb_setTitleBgColor_I;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of SetTitleBgColor.
		/// </summary>
		static Delegate GetSetTitleBgColor_IHandler ()
		{
			// Created once, on first use.
			if (cb_setTitleBgColor_I == null)
				cb_setTitleBgColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetTitleBgColor_I);
			return cb_setTitleBgColor_I;
		}

		/// <summary>
		/// bgColorTitle goes from Java to the virtual method as an int.
		/// </summary>
		static IntPtr n_SetTitleBgColor_I (IntPtr jnienv, IntPtr native__this, int bgColorTitle)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A managed override sees the value here.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetTitleBgColor (bgColorTitle);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setTitleBgColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setTitleBgColor", "(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetTitleBgColor_IHandler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetTitleBgColor (int bgColorTitle)
		{
			// Key for setTitleBgColor with one int.
			const string __id = "setTitleBgColor.(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The int is copied unchanged.
			__args [0] = new JniArgumentValue (bgColorTitle);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the builder Java returns.
			return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for Java calls into SetTitleColor.
		/// </summary>
		static Delegate cb_setTitleColor_I;
#pragma warning disable 0169
		/// <summary>
		/// Handler looked up by the name in the Register attribute of SetTitleColor.
		/// </summary>
		static Delegate GetSetTitleColor_IHandler ()
		{
			// Lazy, single creation.
			if (cb_setTitleColor_I == null)
				cb_setTitleColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetTitleColor_I);
			return cb_setTitleColor_I;
		}

		/// <summary>
		/// Forwards textColorTitle unchanged.
		/// </summary>
		static IntPtr n_SetTitleColor_I (IntPtr jnienv, IntPtr native__this, int textColorTitle)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The virtual call reaches any managed override.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetTitleColor (textColorTitle);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setTitleColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setTitleColor", "(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetTitleColor_IHandler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetTitleColor (int textColorTitle)
		{
			// Key for setTitleColor with one int.
			const string __id = "setTitleColor.(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Passed by value, so nothing needs keeping alive.
			__args [0] = new JniArgumentValue (textColorTitle);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the returned builder.
			return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for Java calls into SetTitleSize.
		/// </summary>
		static Delegate cb_setTitleSize_I;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of SetTitleSize.
		/// </summary>
		static Delegate GetSetTitleSize_IHandler ()
		{
			// Built once and then reused.
			if (cb_setTitleSize_I == null)
				cb_setTitleSize_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetTitleSize_I);
			return cb_setTitleSize_I;
		}

		/// <summary>
		/// textSizeTitle goes from Java to the virtual method unchanged.
		/// </summary>
		static IntPtr n_SetTitleSize_I (IntPtr jnienv, IntPtr native__this, int textSizeTitle)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The virtual dispatch lets a subclass adjust the size.
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetTitleSize (textSizeTitle);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setTitleSize' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setTitleSize", "(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetTitleSize_IHandler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetTitleSize (int textSizeTitle)
		{
			// Key for setTitleSize with one int.
			const string __id = "setTitleSize.(I)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The size is copied as a Java int. Its unit is set by the Java method.
			__args [0] = new JniArgumentValue (textSizeTitle);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the builder Java returns.
			return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for Java calls into SetTitleText.
		/// </summary>
		static Delegate cb_setTitleText_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attribute of SetTitleText.
		/// </summary>
		static Delegate GetSetTitleText_Ljava_lang_String_Handler ()
		{
			// Created on the first request only.
			if (cb_setTitleText_Ljava_lang_String_ == null)
				cb_setTitleText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetTitleText_Ljava_lang_String_);
			return cb_setTitleText_Ljava_lang_String_;
		}

		/// <summary>
		/// The title arrives as a Java string reference and becomes a managed string for the
		/// virtual call.
		/// </summary>
		static IntPtr n_SetTitleText_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_textContentTitle)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the text without taking over the caller's reference.
			string textContentTitle = JNIEnv.GetString (native_textContentTitle, JniHandleOwnership.DoNotTransfer);
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetTitleText (textContentTitle);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setTitleText' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setTitleText", "(Ljava/lang/String;)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetTitleText_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetTitleText (string textContentTitle)
		{
			// The Java string for the title is made before the try block, so the finally block
			// releases exactly the reference made here.
			IntPtr native_textContentTitle = JNIEnv.NewString (textContentTitle);
			try {
				// Key for setTitleText with one java.lang.String.
				const string __id = "setTitleText.(Ljava/lang/String;)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The slot holds the Java string handle.
				__args [0] = new JniArgumentValue (native_textContentTitle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned builder.
				return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees this method's local reference to the title string on every path out.
				JNIEnv.DeleteLocalRef (native_textContentTitle);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls into SetTypeface.
		/// </summary>
		static Delegate cb_setTypeface_Landroid_graphics_Typeface_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of SetTypeface.
		/// </summary>
		static Delegate GetSetTypeface_Landroid_graphics_Typeface_Handler ()
		{
			// Lazily created once.
			if (cb_setTypeface_Landroid_graphics_Typeface_ == null)
				cb_setTypeface_Landroid_graphics_Typeface_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetTypeface_Landroid_graphics_Typeface_);
			return cb_setTypeface_Landroid_graphics_Typeface_;
		}

		/// <summary>
		/// Maps the Java Typeface reference to a managed Android.Graphics.Typeface, runs the
		/// virtual method and returns the builder as a local reference.
		/// </summary>
		static IntPtr n_SetTypeface_Landroid_graphics_Typeface_ (IntPtr jnienv, IntPtr native__this, IntPtr native_font)
		{
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer: the font reference still belongs to the Java caller.
			global::Android.Graphics.Typeface font = global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (native_font, JniHandleOwnership.DoNotTransfer);
			global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder __ret = __this.SetTypeface (font);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.builder']/class[@name='OptionsPickerBuilder']/method[@name='setTypeface' and count(parameter)=1 and parameter[1][@type='android.graphics.Typeface']]"
		[Register ("setTypeface", "(Landroid/graphics/Typeface;)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", "GetSetTypeface_Landroid_graphics_Typeface_Handler")]
		public virtual unsafe global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder SetTypeface (global::Android.Graphics.Typeface font)
		{
			// The try/finally only keeps font reachable through the call.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The Typeface handle, or a Java null when font is null, fills the single slot.
				__args [0] = new JniArgumentValue ((font == null) ? IntPtr.Zero : ((global::Java.Lang.Object) font).Handle);
				// Inline key for setTypeface taking an android.graphics.Typeface.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setTypeface.(Landroid/graphics/Typeface;)Lcom/renveto/widget/pickerview/builder/OptionsPickerBuilder;", this, __args);
				// Takes over the builder's local reference by wrapping it.
				return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Builder.OptionsPickerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// font must stay reachable until Java has finished with its raw handle.
				global::System.GC.KeepAlive (font);
			}
		}

	}
}
