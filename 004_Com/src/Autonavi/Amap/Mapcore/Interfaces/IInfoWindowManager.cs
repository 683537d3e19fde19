/*
 * Lets C# code call, and implement, a Java interface for configuring info windows. The interface
 * declares eight void operations: four take an animation object, one takes an int, one a boolean,
 * one two floats, and StartAnimation takes nothing. IInfoWindowManagerInvoker wraps a Java object
 * that implements the interface. Each managed call resolves a JNI method ID once per invoker,
 * packs its arguments and calls into Java. The static n_ methods run the other way: they turn a
 * Java call into a call on a managed object, and the Get...Handler methods build their delegates
 * lazily. Every method-ID lookup uses the class reference the constructor captures, and Dispose
 * releases it.
 */
using System;
using Android.Runtime;

namespace Com.Autonavi.Amap.Mapcore.Interfaces
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IInfoWindowManager']"
	[Register ("com/autonavi/amap/mapcore/interfaces/IInfoWindowManager", DoNotGenerateAcw=true)]
	public partial interface IInfoWindowManager : global::Java.Lang.IObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IInfoWindowManager']/method[@name='setInfoWindowAnimation' and count(parameter)=2 and parameter[1][@type='com.amap.api.maps.model.animation.Animation'] and parameter[2][@type='com.amap.api.maps.model.animation.Animation.AnimationListener']]"
		[Register ("setInfoWindowAnimation", "(Lcom/amap/api/maps/model/animation/Animation;Lcom/amap/api/maps/model/animation/Animation$AnimationListener;)V", "")]
		void SetInfoWindowAnimation (global::Com.Amap.Api.Maps.Model.Animation.Animation? p0, global::Com.Amap.Api.Maps.Model.Animation.Animation.IAnimationListener? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IInfoWindowManager']/method[@name='setInfoWindowAppearAnimation' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.animation.Animation']]"
		[Register ("setInfoWindowAppearAnimation", "(Lcom/amap/api/maps/model/animation/Animation;)V", "")]
		void SetInfoWindowAppearAnimation (global::Com.Amap.Api.Maps.Model.Animation.Animation? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IInfoWindowManager']/method[@name='setInfoWindowBackColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setInfoWindowBackColor", "(I)V", "")]
		void SetInfoWindowBackColor (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IInfoWindowManager']/method[@name='setInfoWindowBackEnable' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setInfoWindowBackEnable", "(Z)V", "")]
		void SetInfoWindowBackEnable (bool p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IInfoWindowManager']/method[@name='setInfoWindowBackScale' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[Register ("setInfoWindowBackScale", "(FF)V", "")]
		void SetInfoWindowBackScale (float p0, float p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IInfoWindowManager']/method[@name='setInfoWindowDisappearAnimation' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.animation.Animation']]"
		[Register ("setInfoWindowDisappearAnimation", "(Lcom/amap/api/maps/model/animation/Animation;)V", "")]
		void SetInfoWindowDisappearAnimation (global::Com.Amap.Api.Maps.Model.Animation.Animation? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IInfoWindowManager']/method[@name='setInfoWindowMovingAnimation' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.animation.Animation']]"
		[Register ("setInfoWindowMovingAnimation", "(Lcom/amap/api/maps/model/animation/Animation;)V", "")]
		void SetInfoWindowMovingAnimation (global::Com.Amap.Api.Maps.Model.Animation.Animation? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IInfoWindowManager']/method[@name='startAnimation' and count(parameter)=0]"
		[Register ("startAnimation", "()V", "")]
		void StartAnimation ();
	}

		/// <summary>
		/// The wrapper is registered under the interface's Java name. DoNotGenerateAcw means no
		/// Java callable wrapper class is produced for this type.
		/// </summary>
		[Register ("com/autonavi/amap/mapcore/interfaces/IInfoWindowManager", DoNotGenerateAcw=true)]
		internal class IInfoWindowManagerInvoker : global::Java.Lang.Object, global::Com.Autonavi.Amap.Mapcore.Interfaces.IInfoWindowManager {
			/// <summary>
			/// Shared by every invoker instance. It holds the JNI peer information for the
			/// interface, keyed by its Java name, and both java_class_ref and JniPeerMembers read
			/// from it.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/autonavi/amap/mapcore/interfaces/IInfoWindowManager", typeof (IInfoWindowManagerInvoker));

			/// <summary>
			/// Handle of the interface's own class. Validate is its only user here, to test whether
			/// an incoming object implements the interface.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Returns the per-instance class captured in the constructor rather than the static
			/// interface class from _members.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global JNI reference to the concrete runtime class of the wrapped object. Every
			/// GetMethodID call in this class resolves against it. It is zero before construction
			/// finishes and after Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Finds or creates the managed peer for a raw handle. transfer decides whether
			/// ownership of that JNI reference passes to the returned object.
			/// </summary>
			public static new global::Com.Autonavi.Amap.Mapcore.Interfaces.IInfoWindowManager? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.Interfaces.IInfoWindowManager> (handle, transfer);
			}

			/// <summary>
			/// This runs as the base-constructor argument, so the handle is checked before the base
			/// class takes it. An object whose class does not implement the interface fails
			/// IsInstanceOf and raises InvalidCastException naming its actual class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.autonavi.amap.mapcore.interfaces.IInfoWindowManager"));
				return handle;
			}

			/// <summary>
			/// The global class reference is deleted before base disposal. Zeroing it afterwards
			/// makes a second Dispose skip the delete instead of releasing the same reference
			/// twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IInfoWindowManagerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference, valid only within the current JNI
				// frame. Promoting it to a global reference lets later calls use it. The local one
				// is then deleted so it does not keep a slot in the local reference table.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// The delegate is static, so one instance serves all invokers; it stays null until the
			/// handler getter first builds it. The id_ field is per instance and holds the resolved
			/// Java method ID, zero until this invoker first calls the method.
			/// </summary>
			static Delegate? cb_setInfoWindowAnimation_Lcom_amap_api_maps_model_animation_Animation_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_;
			IntPtr id_setInfoWindowAnimation_Lcom_amap_api_maps_model_animation_Animation_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_;
			/// <summary>
			/// Builds the Java-to-managed delegate on the first request and returns the cached one
			/// afterwards. The cast to _JniMarshal_PPLL_V must match n_SetInfoWindowAnimation's
			/// parameter list: four IntPtr parameters (environment, target and two object
			/// arguments) and a void return.
			/// </summary>
			static Delegate GetSetInfoWindowAnimation_Lcom_amap_api_maps_model_animation_Animation_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_Handler ()
			{
				if (cb_setInfoWindowAnimation_Lcom_amap_api_maps_model_animation_Animation_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_ == null)
					cb_setInfoWindowAnimation_Lcom_amap_api_maps_model_animation_Animation_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_SetInfoWindowAnimation_Lcom_amap_api_maps_model_animation_Animation_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_);
				return cb_setInfoWindowAnimation_Lcom_amap_api_maps_model_animation_Animation_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_;
			}

			/// <summary>
			/// Runs when Java calls setInfoWindowAnimation on a managed implementation. It recovers
			/// the managed object behind native__this, converts both argument handles to managed
			/// objects and forwards them. DoNotTransfer leaves the JNI references owned by the
			/// caller, so this method releases none of them.
			/// </summary>
			static void n_SetInfoWindowAnimation_Lcom_amap_api_maps_model_animation_Animation_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Com.Autonavi.Amap.Mapcore.Interfaces.IInfoWindowManager __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.Interfaces.IInfoWindowManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Amap.Api.Maps.Model.Animation.Animation? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Animation.Animation> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Amap.Api.Maps.Model.Animation.Animation.IAnimationListener? p1 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Animation.Animation.IAnimationListener> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.SetInfoWindowAnimation (p0, p1);
			}

#pragma warning disable 0169
			/// <summary>
			/// Same lazy pattern for the single-animation setters. _JniMarshal_PPL_V matches three
			/// IntPtr parameters and a void return, the shape of n_SetInfoWindowAppearAnimation.
			/// </summary>
			static Delegate? GetSetInfoWindowAppearAnimation_Lcom_amap_api_maps_model_animation_Animation_Handler ()
			{
				if (cb_setInfoWindowAppearAnimation_Lcom_amap_api_maps_model_animation_Animation_ == null)
					cb_setInfoWindowAppearAnimation_Lcom_amap_api_maps_model_animation_Animation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetInfoWindowAppearAnimation_Lcom_amap_api_maps_model_animation_Animation_);
				return cb_setInfoWindowAppearAnimation_Lcom_amap_api_maps_model_animation_Animation_;
			}
#pragma warning restore 0169

			static Delegate? cb_setInfoWindowAppearAnimation_Lcom_amap_api_maps_model_animation_Animation_;
			IntPtr id_setInfoWindowAppearAnimation_Lcom_amap_api_maps_model_animation_Animation_;
			/// <summary>
			/// Java-to-managed path for setInfoWindowAppearAnimation. The argument is declared
			/// nullable, so a Java null passes through to the managed implementation as null.
			/// </summary>
			static void n_SetInfoWindowAppearAnimation_Lcom_amap_api_maps_model_animation_Animation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Autonavi.Amap.Mapcore.Interfaces.IInfoWindowManager __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.Interfaces.IInfoWindowManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Amap.Api.Maps.Model.Animation.Animation? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Animation.Animation> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.SetInfoWindowAppearAnimation (p0);
			}

#pragma warning disable 0169
			/// <summary>
			/// The int variant uses _JniMarshal_PPI_V. The value needs no object conversion, so the
			/// callback can forward it directly.
			/// </summary>
			static Delegate? GetSetInfoWindowBackColor_IHandler ()
			{
				if (cb_setInfoWindowBackColor_I == null)
					cb_setInfoWindowBackColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetInfoWindowBackColor_I);
				return cb_setInfoWindowBackColor_I;
			}
#pragma warning restore 0169

			static Delegate? cb_setInfoWindowBackColor_I;
			IntPtr id_setInfoWindowBackColor_I;
			/// <summary>
			/// An int crosses JNI by value, so p0 reaches the managed SetInfoWindowBackColor
			/// unchanged.
			/// </summary>
			static void n_SetInfoWindowBackColor_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.Interfaces.IInfoWindowManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SetInfoWindowBackColor (p0);
			}

#pragma warning disable 0169
			static Delegate? GetSetInfoWindowBackEnable_ZHandler ()
			{
				if (cb_setInfoWindowBackEnable_Z == null)
					cb_setInfoWindowBackEnable_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetInfoWindowBackEnable_Z);
				return cb_setInfoWindowBackEnable_Z;
			}
#pragma warning restore 0169

			static Delegate? cb_setInfoWindowBackEnable_Z;
			IntPtr id_setInfoWindowBackEnable_Z;
			/// <summary>
			/// The Java boolean arrives already as a C# bool and is forwarded as is.
			/// </summary>
			static void n_SetInfoWindowBackEnable_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.Interfaces.IInfoWindowManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SetInfoWindowBackEnable (p0);
			}

#pragma warning disable 0169
			static Delegate? GetSetInfoWindowBackScale_FFHandler ()
			{
				if (cb_setInfoWindowBackScale_FF == null)
					cb_setInfoWindowBackScale_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_V) n_SetInfoWindowBackScale_FF);
				return cb_setInfoWindowBackScale_FF;
			}
#pragma warning restore 0169

			static Delegate? cb_setInfoWindowBackScale_FF;
			IntPtr id_setInfoWindowBackScale_FF;
			/// <summary>
			/// The two floats keep their order: p0 is the first Java parameter and p1 the second.
			/// </summary>
			static void n_SetInfoWindowBackScale_FF (IntPtr jnienv, IntPtr native__this, float p0, float p1)
			{
				global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.Interfaces.IInfoWindowManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SetInfoWindowBackScale (p0, p1);
			}

#pragma warning disable 0169
			static Delegate? GetSetInfoWindowDisappearAnimation_Lcom_amap_api_maps_model_animation_Animation_Handler ()
			{
				if (cb_setInfoWindowDisappearAnimation_Lcom_amap_api_maps_model_animation_Animation_ == null)
					cb_setInfoWindowDisappearAnimation_Lcom_amap_api_maps_model_animation_Animation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetInfoWindowDisappearAnimation_Lcom_amap_api_maps_model_animation_Animation_);
				return cb_setInfoWindowDisappearAnimation_Lcom_amap_api_maps_model_animation_Animation_;
			}
#pragma warning restore 0169

			static Delegate? cb_setInfoWindowDisappearAnimation_Lcom_amap_api_maps_model_animation_Animation_;
			IntPtr id_setInfoWindowDisappearAnimation_Lcom_amap_api_maps_model_animation_Animation_;
			/// <summary>
			/// Same conversion as the appear-animation callback: target first, then the single
			/// animation handle, then the forwarding call.
			/// </summary>
			static void n_SetInfoWindowDisappearAnimation_Lcom_amap_api_maps_model_animation_Animation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Autonavi.Amap.Mapcore.Interfaces.IInfoWindowManager __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.Interfaces.IInfoWindowManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Amap.Api.Maps.Model.Animation.Animation? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Animation.Animation> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.SetInfoWindowDisappearAnimation (p0);
			}

#pragma warning disable 0169
			static Delegate? GetSetInfoWindowMovingAnimation_Lcom_amap_api_maps_model_animation_Animation_Handler ()
			{
				if (cb_setInfoWindowMovingAnimation_Lcom_amap_api_maps_model_animation_Animation_ == null)
					cb_setInfoWindowMovingAnimation_Lcom_amap_api_maps_model_animation_Animation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetInfoWindowMovingAnimation_Lcom_amap_api_maps_model_animation_Animation_);
				return cb_setInfoWindowMovingAnimation_Lcom_amap_api_maps_model_animation_Animation_;
			}
#pragma warning restore 0169

			static Delegate? cb_setInfoWindowMovingAnimation_Lcom_amap_api_maps_model_animation_Animation_;
			IntPtr id_setInfoWindowMovingAnimation_Lcom_amap_api_maps_model_animation_Animation_;
			static void n_SetInfoWindowMovingAnimation_Lcom_amap_api_maps_model_animation_Animation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Autonavi.Amap.Mapcore.Interfaces.IInfoWindowManager __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.Interfaces.IInfoWindowManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Amap.Api.Maps.Model.Animation.Animation? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Animation.Animation> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.SetInfoWindowMovingAnimation (p0);
			}

#pragma warning disable 0169
			static Delegate? GetStartAnimationHandler ()
			{
				if (cb_startAnimation == null)
					cb_startAnimation = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StartAnimation);
				return cb_startAnimation;
			}
#pragma warning restore 0169

			static Delegate? cb_startAnimation;
			IntPtr id_startAnimation;
			/// <summary>
			/// StartAnimation has no arguments, so the callback only resolves the target object and
			/// calls it.
			/// </summary>
			static void n_StartAnimation (IntPtr jnienv, IntPtr native__this)
			{
				global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.Interfaces.IInfoWindowManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.StartAnimation ();
			}

			/// <summary>
			/// Managed-to-Java call. The method ID is resolved on first use, then each argument
			/// goes into a stack-allocated JValue array in signature order, and the Java method is
			/// called on the wrapped handle.
			/// </summary>
			public unsafe void SetInfoWindowAnimation (global::Com.Amap.Api.Maps.Model.Animation.Animation? p0, global::Com.Amap.Api.Maps.Model.Animation.Animation.IAnimationListener? p1)
			{
				if (id_setInfoWindowAnimation_Lcom_amap_api_maps_model_animation_Animation_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_ == IntPtr.Zero)
					id_setInfoWindowAnimation_Lcom_amap_api_maps_model_animation_Animation_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_ = JNIEnv.GetMethodID (class_ref, "setInfoWindowAnimation", "(Lcom/amap/api/maps/model/animation/Animation;Lcom/amap/api/maps/model/animation/Animation$AnimationListener;)V");
				// stackalloc keeps the two-slot array on the stack for this call only. Its length
				// and order must match the two parameters in the descriptor.
				JValue* __args = stackalloc JValue [2];
				// A null managed argument becomes IntPtr.Zero, which JNI treats as a Java null.
				// Otherwise the wrapped object's JNI handle is passed.
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				JNIEnv.CallVoidMethod  (Handle, id_setInfoWindowAnimation_Lcom_amap_api_maps_model_animation_Animation_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_, __args);
			}

			public unsafe void SetInfoWindowAppearAnimation (global::Com.Amap.Api.Maps.Model.Animation.Animation? p0)
			{
				// Zero means the ID is not yet resolved. After the first call the stored ID is
				// reused, and since the field is per instance, each invoker looks it up once.
				if (id_setInfoWindowAppearAnimation_Lcom_amap_api_maps_model_animation_Animation_ == IntPtr.Zero)
					id_setInfoWindowAppearAnimation_Lcom_amap_api_maps_model_animation_Animation_ = JNIEnv.GetMethodID (class_ref, "setInfoWindowAppearAnimation", "(Lcom/amap/api/maps/model/animation/Animation;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JNIEnv.CallVoidMethod  (Handle, id_setInfoWindowAppearAnimation_Lcom_amap_api_maps_model_animation_Animation_, __args);
			}

			public unsafe void SetInfoWindowBackColor (int p0)
			{
				if (id_setInfoWindowBackColor_I == IntPtr.Zero)
					id_setInfoWindowBackColor_I = JNIEnv.GetMethodID (class_ref, "setInfoWindowBackColor", "(I)V");
				JValue* __args = stackalloc JValue [1];
				// Example: SetInfoWindowBackColor(5) fills one JValue with the int 5 and calls
				// setInfoWindowBackColor through the ID resolved for "(I)V".
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod  (Handle, id_setInfoWindowBackColor_I, __args);
			}

			public unsafe void SetInfoWindowBackEnable (bool p0)
			{
				if (id_setInfoWindowBackEnable_Z == IntPtr.Zero)
					id_setInfoWindowBackEnable_Z = JNIEnv.GetMethodID (class_ref, "setInfoWindowBackEnable", "(Z)V");
				// A boolean parameter, descriptor "(Z)V", gets a one-slot array holding the bool.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod  (Handle, id_setInfoWindowBackEnable_Z, __args);
			}

			public unsafe void SetInfoWindowBackScale (float p0, float p1)
			{
				if (id_setInfoWindowBackScale_FF == IntPtr.Zero)
					id_setInfoWindowBackScale_FF = JNIEnv.GetMethodID (class_ref, "setInfoWindowBackScale", "(FF)V");
				// Example: SetInfoWindowBackScale(1.5f, 2f) puts 1.5 in slot 0 and 2 in slot 1,
				// matching "(FF)V". Swapping the slots would swap the Java parameters.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod  (Handle, id_setInfoWindowBackScale_FF, __args);
			}

			public unsafe void SetInfoWindowDisappearAnimation (global::Com.Amap.Api.Maps.Model.Animation.Animation? p0)
			{
				if (id_setInfoWindowDisappearAnimation_Lcom_amap_api_maps_model_animation_Animation_ == IntPtr.Zero)
					id_setInfoWindowDisappearAnimation_Lcom_amap_api_maps_model_animation_Animation_ = JNIEnv.GetMethodID (class_ref, "setInfoWindowDisappearAnimation", "(Lcom/amap/api/maps/model/animation/Animation;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Same single-argument pattern as the appear setter, but with its own cached ID,
				// because each Java method name resolves to a separate method ID.
				JNIEnv.CallVoidMethod  (Handle, id_setInfoWindowDisappearAnimation_Lcom_amap_api_maps_model_animation_Animation_, __args);
			}

			public unsafe void SetInfoWindowMovingAnimation (global::Com.Amap.Api.Maps.Model.Animation.Animation? p0)
			{
				if (id_setInfoWindowMovingAnimation_Lcom_amap_api_maps_model_animation_Animation_ == IntPtr.Zero)
					id_setInfoWindowMovingAnimation_Lcom_amap_api_maps_model_animation_Animation_ = JNIEnv.GetMethodID (class_ref, "setInfoWindowMovingAnimation", "(Lcom/amap/api/maps/model/animation/Animation;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JNIEnv.CallVoidMethod  (Handle, id_setInfoWindowMovingAnimation_Lcom_amap_api_maps_model_animation_Animation_, __args);
			}

			/// <summary>
			/// With no arguments there is no JValue array. This CallVoidMethod overload takes only
			/// the handle and method ID, so the method needs no unsafe context.
			/// </summary>
			public void StartAnimation ()
			{
				if (id_startAnimation == IntPtr.Zero)
					id_startAnimation = JNIEnv.GetMethodID (class_ref, "startAnimation", "()V");
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_startAnimation);
			}

		}
}
