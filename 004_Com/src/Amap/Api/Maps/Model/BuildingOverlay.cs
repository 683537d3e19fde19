/*
 * Binds a Java building-overlay class to .NET so that managed code can call it and Java can call
 * back into managed overrides. Each property or method reaches Java through the shared static
 * _members table. It names the target member by a "name.signature" string and converts lists,
 * strings and objects at the boundary. For each overridable member, a static Get…Handler method
 * builds and caches a delegate to an n_… callback. That callback finds the managed peer of the
 * Java object and forwards to the same virtual member, so an override in a managed subclass is
 * what Java ends up running. The nested options class reads and writes two Java instance fields in
 * the same way.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Maps.Model {
	/// <summary>
	/// <para>3dModel建筑物图层,用于显示指定区域用户自定义的建筑物</para>
	/// </summary>
	/// <java-name>
	/// com/amap/api/maps/model/BuildingOverlay
	/// </java-name>
	[global::Android.Runtime.Register ("com/amap/api/maps/model/BuildingOverlay", DoNotGenerateAcw=true)]
	public class BuildingOverlay : global::Com.Amap.Api.Maps.Model.BaseOverlay {
		/// <summary>
		/// Cached callback delegates, one per overridable member. Each is created on first use by
		/// its Get…Handler method and then returned again on later requests.
		/// </summary>
		static Delegate cb_getCustomOptions;
		static Delegate cb_setCustomOptions_Ljava_util_List_;
		static Delegate cb_getDefaultOptions;
		static Delegate cb_setDefaultOptions_Lcom_amap_api_maps_model_BuildingOverlayOptions_;
		static Delegate cb_getId;
		static Delegate cb_isVisible;
		static Delegate cb_setVisible_Z;
		static Delegate cb_getZIndex;
		static Delegate cb_setZIndex_F;
		static Delegate cb_destroy;
		/// <summary>
		/// Handle of the Java class reference held by _members. The new modifier hides the base
		/// type's class_ref, so code in this class resolves this Java class rather than the base
		/// class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Routes every JNI method and field lookup made by the base wrapper through this class's
		/// member table instead of the base class's table.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the binding runtime which Java class and which
		/// managed type this wrapper corresponds to.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java reference that already exists. The transfer argument decides whether this
		/// wrapper takes ownership of that reference or leaves it with the caller.
		/// </summary>
		protected BuildingOverlay (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java object from a layer interface, passing p0's handle, or a null
		/// reference when p0 is null.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Lcom/amap/api/maps/interfaces/IGlOverlayLayer;)V", "")]
		public unsafe BuildingOverlay (global::Com.Amap.Api.Maps.Interfaces.IGlOverlayLayer p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java peer exists for this wrapper, so running
			// the Java constructor again would create a second object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The object is first obtained for the runtime type, then bound to this wrapper by
				// SetHandle, which takes ownership of the local reference, and only then does
				// FinishCreateInstance complete construction. Those three calls must stay in this
				// order.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/amap/api/maps/interfaces/IGlOverlayLayer;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/amap/api/maps/interfaces/IGlOverlayLayer;)V", this, __args);
			} finally {
				// Keeps p0 reachable until the call is done, so its raw handle stored in __args
				// stays valid.
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Same creation steps as the layer-interface constructor, but taking a delegate interface
		/// argument and using the matching Java signature.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Lcom/autonavi/amap/api/mapcore/overlays/IBuildingDelegate;)V", "")]
		public unsafe BuildingOverlay (global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IBuildingDelegate p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/autonavi/amap/api/mapcore/overlays/IBuildingDelegate;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/autonavi/amap/api/mapcore/overlays/IBuildingDelegate;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate GetGetCustomOptionsHandler ()
		{
			if (cb_getCustomOptions == null)
				cb_getCustomOptions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCustomOptions);
			return cb_getCustomOptions;
		}

		/// <summary>
		/// Called from Java. It finds the managed peer without taking ownership of native__this,
		/// reads CustomOptions (possibly an override), and returns a new local reference to a Java
		/// list that holds the result.
		/// </summary>
		static IntPtr n_GetCustomOptions (IntPtr jnienv, IntPtr native__this)
		{
			return global::Android.Runtime.JavaList<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).CustomOptions);
		}

		static Delegate GetSetCustomOptions_Ljava_util_List_Handler ()
		{
			if (cb_setCustomOptions_Ljava_util_List_ == null)
				cb_setCustomOptions_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCustomOptions_Ljava_util_List_);
			return cb_setCustomOptions_Ljava_util_List_;
		}

		static void n_SetCustomOptions_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Maps.Model.BuildingOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming Java list as an IList without taking ownership, because the
			// reference belongs to the Java caller.
			global::System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions> p0 = global::Android.Runtime.JavaList<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CustomOptions = p0;
		}

		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions> CustomOptions {
			[global::Android.Runtime.Register ("getCustomOptions", "()Ljava/util/List;", "GetGetCustomOptionsHandler")]
			get {
				// The local reference returned by Java is handed over with TransferLocalRef, so
				// the list wrapper becomes responsible for releasing it.
				return global::Android.Runtime.JavaList<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod ("getCustomOptions.()Ljava/util/List;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setCustomOptions", "(Ljava/util/List;)V", "GetSetCustomOptions_Ljava_util_List_Handler")]
			set {
				// Builds a Java list local reference from value. The finally block deletes it
				// after the call, even when the call throws, so repeated assignments do not pile
				// up local references.
				var native_value = global::Android.Runtime.JavaList<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>.ToLocalJniHandle (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setCustomOptions.(Ljava/util/List;)V", this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
					global::System.GC.KeepAlive (value);
				}
			}
		}

		static Delegate GetGetDefaultOptionsHandler ()
		{
			if (cb_getDefaultOptions == null)
				cb_getDefaultOptions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDefaultOptions);
			return cb_getDefaultOptions;
		}

		static IntPtr n_GetDefaultOptions (IntPtr jnienv, IntPtr native__this)
		{
			// Called from Java. It returns a new local reference to the managed peer's
			// DefaultOptions object.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DefaultOptions);
		}

		static Delegate GetSetDefaultOptions_Lcom_amap_api_maps_model_BuildingOverlayOptions_Handler ()
		{
			if (cb_setDefaultOptions_Lcom_amap_api_maps_model_BuildingOverlayOptions_ == null)
				cb_setDefaultOptions_Lcom_amap_api_maps_model_BuildingOverlayOptions_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetDefaultOptions_Lcom_amap_api_maps_model_BuildingOverlayOptions_);
			return cb_setDefaultOptions_Lcom_amap_api_maps_model_BuildingOverlayOptions_;
		}

		static void n_SetDefaultOptions_Lcom_amap_api_maps_model_BuildingOverlayOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Maps.Model.BuildingOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Resolves the Java options argument to its managed wrapper without taking ownership.
			global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DefaultOptions = p0;
		}

		public virtual unsafe global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions DefaultOptions {
			[global::Android.Runtime.Register ("getDefaultOptions", "()Lcom/amap/api/maps/model/BuildingOverlayOptions;", "GetGetDefaultOptionsHandler")]
			get {
				// Turns the returned local reference into the matching managed wrapper, which
				// takes ownership of that reference.
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getDefaultOptions.()Lcom/amap/api/maps/model/BuildingOverlayOptions;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setDefaultOptions", "(Lcom/amap/api/maps/model/BuildingOverlayOptions;)V", "GetSetDefaultOptions_Lcom_amap_api_maps_model_BuildingOverlayOptions_Handler")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null value is passed to Java as a null reference.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setDefaultOptions.(Lcom/amap/api/maps/model/BuildingOverlayOptions;)V", this, __args);
				} finally {
					// Keeps value alive until Java has finished reading its handle.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		static Delegate GetGetIdHandler ()
		{
			if (cb_getId == null)
				cb_getId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetId);
			return cb_getId;
		}

		static IntPtr n_GetId (IntPtr jnienv, IntPtr native__this)
		{
			// Called from Java. It converts the managed Id into a new Java string local reference.
			return global::Android.Runtime.JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Id);
		}

		public virtual unsafe string Id {
			[global::Android.Runtime.Register ("getId", "()Ljava/lang/String;", "GetGetIdHandler")]
			get {
				// Id is read-only here. GetString copies the Java string into a .NET string, and
				// TransferLocalRef hands over the returned reference so it gets released.
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getId.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetIsVisibleHandler ()
		{
			if (cb_isVisible == null)
				cb_isVisible = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsVisible);
			return cb_isVisible;
		}

		/// <summary>
		/// Called from Java. Booleans cross JNI directly, so no conversion of references is needed.
		/// </summary>
		static bool n_IsVisible (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Visible;
		}

		static Delegate GetSetVisible_ZHandler ()
		{
			if (cb_setVisible_Z == null)
				cb_setVisible_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetVisible_Z);
			return cb_setVisible_Z;
		}

		static void n_SetVisible_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			// Callbacks for both getters and setters all go through the virtual property, so an
			// override in a managed subclass runs for calls that start on the Java side.
			global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Visible = p0;
		}

		public virtual unsafe bool Visible {
			[global::Android.Runtime.Register ("isVisible", "()Z", "GetIsVisibleHandler")]
			get {
				// Calls Java isVisible() with no arguments.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isVisible.()Z", this, null);
			}
			[global::Android.Runtime.Register ("setVisible", "(Z)V", "GetSetVisible_ZHandler")]
			set {
				// A primitive argument fits straight into the single stack-allocated JNI argument
				// slot, so no handle clean-up or KeepAlive is needed.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setVisible.(Z)V", this, __args);
			}
		}

		static Delegate GetGetZIndexHandler ()
		{
			if (cb_getZIndex == null)
				cb_getZIndex = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_GetZIndex);
			return cb_getZIndex;
		}

		static float n_GetZIndex (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ZIndex;
		}

		static Delegate GetSetZIndex_FHandler ()
		{
			if (cb_setZIndex_F == null)
				cb_setZIndex_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_SetZIndex_F);
			return cb_setZIndex_F;
		}

		static void n_SetZIndex_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ZIndex = p0;
		}

		public virtual unsafe float ZIndex {
			[global::Android.Runtime.Register ("getZIndex", "()F", "GetGetZIndexHandler")]
			get {
				// A Java float maps to a .NET float through the single-precision invoke call.
				return _members.InstanceMethods.InvokeVirtualSingleMethod ("getZIndex.()F", this, null);
			}
			[global::Android.Runtime.Register ("setZIndex", "(F)V", "GetSetZIndex_FHandler")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setZIndex.(F)V", this, __args);
			}
		}


		static Delegate GetDestroyHandler ()
		{
			if (cb_destroy == null)
				cb_destroy = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Destroy);
			return cb_destroy;
		}

		static void n_Destroy (IntPtr jnienv, IntPtr native__this)
		{
			// Called from Java. It forwards to the virtual Destroy so that a managed override
			// runs.
			global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Destroy ();
		}

		[global::Android.Runtime.Register ("destroy", "()V", "GetDestroyHandler")]
		public virtual unsafe void Destroy ()
		{
			// Forwards to Java destroy(). What gets released is decided on the Java side.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("destroy.()V", this, null);
		}

		/// <summary>
		/// Member table for the Java class name and this managed type. Every constructor, method
		/// and callback in this class resolves its JNI IDs through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/BuildingOverlay", typeof (global::Com.Amap.Api.Maps.Model.BuildingOverlay));

		/// <java-name>
		/// com/amap/api/maps/model/BuildingOverlay$BuildingOverlayTotalOptions
		/// </java-name>
		[global::Android.Runtime.Register ("com/amap/api/maps/model/BuildingOverlay$BuildingOverlayTotalOptions", DoNotGenerateAcw=true)]
		protected internal class BuildingOverlayTotalOptions : global::Com.Amap.Api.Maps.Model.BaseOptions {
			/// <java-name>
			/// allOptionList
			/// </java-name>
			[global::Android.Runtime.Register ("allOptionList")]
			public global::System.Collections.IList AllOptionList {
				get {
					// Reads the allOptionList field directly, without calling a method. The
					// returned local reference is handed to a non-generic list wrapper, which
					// takes ownership of it.
					return global::Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("allOptionList.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					// Converts value into a temporary Java list reference for the field store. The
					// finally block deletes that reference once SetValue has returned.
					var native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
					try {
						_members.InstanceFields.SetValue ("allOptionList.Ljava/util/List;", this, new JniObjectReference (native_value));
					} finally {
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// <para>是否显示</para>
			/// </summary>
			/// <java-name>
			/// isVisible
			/// </java-name>
			[global::Android.Runtime.Register ("isVisible")]
			public bool IsVisible {
				get {
					// Reads the Java boolean field isVisible directly. No Java method or managed
					// override is involved.
					return _members.InstanceFields.GetBooleanValue ("isVisible.Z", this);
				}
				set {
					// Writes the field directly, so any logic in Java setters is bypassed.
					_members.InstanceFields.SetValue ("isVisible.Z", this, value);
				}
			}

			/// <summary>
			/// Class reference for the nested Java class, hiding the one inherited from the base
			/// options type.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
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

			protected BuildingOverlayTotalOptions (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// The Java class is an inner class, so its constructor takes the enclosing
			/// BuildingOverlay as its first argument.
			/// </summary>
			[global::Android.Runtime.Register (".ctor", "(Lcom/amap/api/maps/model/BuildingOverlay;)V", "")]
			protected unsafe BuildingOverlayTotalOptions (global::Com.Amap.Api.Maps.Model.BuildingOverlay __self)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
			    // Builds the constructor signature at runtime from the JNI name of the declaring
			    // type, giving "(L" + that name + ";)V". If the type is nested elsewhere, the
			    // signature follows that type.
			    var __id = "(L" + global::Android.Runtime.JNIEnv.GetJniName (((global::System.Reflection.MemberInfo) GetType ()).DeclaringType) + ";)V";
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Passes the enclosing overlay's handle, or a null reference when __self is
					// null.
					__args [0] = new JniArgumentValue ((__self == null) ? IntPtr.Zero : __self.Handle);
					var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// Keeps __self reachable until the Java constructor has read its handle.
					global::System.GC.KeepAlive (__self);
				}
			}

			/// <summary>
			/// Member table for the nested Java class. The field accessors and constructor above
			/// resolve through it, not through the outer class's table.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/BuildingOverlay$BuildingOverlayTotalOptions", typeof (global::Com.Amap.Api.Maps.Model.BuildingOverlay.BuildingOverlayTotalOptions));
		}
	}
}
