/*
 * Drives a Java particle overlay from C#. Two constructors create it over JNI, one from a layer
 * interface plus options and one from an IParticleLatyer, and the remaining members configure the
 * particle system, read its live particle count or destroy it. Every call goes through one shared
 * peer-member cache. Object arguments travel as raw JNI handles, and their managed wrappers are
 * kept alive until Java returns. Each method and the property also has a static callback pair, so
 * calls made from Java reach the managed virtual member and a C# subclass can override it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Maps.Model.Particle
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverlay']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/particle/ParticleOverlay", DoNotGenerateAcw=true)]
	public class ParticleOverlay : global::Com.Amap.Api.Maps.Model.BaseOverlay {
		/// <summary>
		/// Cache of JNI class and method lookups for the Java class named here, bound to this
		/// managed type. Every constructor, method and callback below resolves through it, keyed by
		/// name plus JNI signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/particle/ParticleOverlay", typeof (ParticleOverlay));

		/// <summary>
		/// Declared new to hide the base overlay's class handle, so code here gets this Java
		/// class's reference from the cache.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Overrides the base so that virtual invocations look methods up on this Java class.
		/// Returning the base cache would resolve names against the parent type instead.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the class this binding ends at. The runtime
		/// compares an instance's actual type against them to decide whether it is a managed
		/// subclass, which changes how calls are dispatched and how the Java object is created.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java overlay, such as one Java returns or passes into a callback;
		/// transfer tells the wrapper whether it takes over the given reference.
		/// </summary>
		protected ParticleOverlay (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverlay']/constructor[@name='ParticleOverlay' and count(parameter)=2 and parameter[1][@type='com.amap.api.maps.interfaces.IGlOverlayLayer'] and parameter[2][@type='com.amap.api.maps.model.particle.ParticleOverlayOptions']]"
		[Register (".ctor", "(Lcom/amap/api/maps/interfaces/IGlOverlayLayer;Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;)V", "")]
		public unsafe ParticleOverlay (global::Com.Amap.Api.Maps.Interfaces.IGlOverlayLayer p0, global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions p1)
										: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already bound when the runtime created this managed subclass from Java
			// and attached it first. Returning here keeps a second Java overlay from being created
			// and keeps the bound one from being replaced.
			if (Handle != IntPtr.Zero) {
				return;
			}

			// The try/finally keeps the arguments alive through creation even when a JNI call
			// throws.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// An interface parameter has no Handle of its own, so it is cast to
				// Java.Lang.Object; the cast throws InvalidCastException if the implementation is
				// not one. A null layer is passed as IntPtr.Zero, which Java sees as null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// The signature string must match the Java constructor exactly. GetType() lets a
				// C# subclass be created as its own matching Java type rather than as the base
				// Java class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/amap/api/maps/interfaces/IGlOverlayLayer;Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;)V", GetType (), __args);
				// Binding before FinishCreateInstance ties the Java object to this wrapper during
				// the finishing step. TransferLocalRef makes the wrapper take over and release the
				// local reference.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/amap/api/maps/interfaces/IGlOverlayLayer;Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;)V", this, __args);
			} finally {
				// Until these run, p0 and p1 stay reachable. This stops the garbage collector from
				// finalizing their wrappers and releasing their Java references while Java is
				// still using the raw handles copied into __args.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverlay']/constructor[@name='ParticleOverlay' and count(parameter)=1 and parameter[1][@type='com.autonavi.amap.api.mapcore.overlays.IParticleLatyer']]"
		[Register (".ctor", "(Lcom/autonavi/amap/api/mapcore/overlays/IParticleLatyer;)V", "")]
		public unsafe ParticleOverlay (global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer p0)
										: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early exit as the two-argument constructor, taken when the runtime has already
			// bound a handle.
			if (Handle != IntPtr.Zero) {
				return;
			}

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null IParticleLatyer reaches Java as null; otherwise its handle is passed, and
				// the KeepAlive below holds the wrapper until creation returns.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/autonavi/amap/api/mapcore/overlays/IParticleLatyer;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/autonavi/amap/api/mapcore/overlays/IParticleLatyer;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the getCurrentParticleNum callback, null until first requested.
		/// Every cb_ field below follows the same lazy pattern, one for each Java method a subclass
		/// can override.
		/// </summary>
		static Delegate cb_getCurrentParticleNum;
#pragma warning disable 0169
		/// <summary>
		/// Named in the property getter's Register attribute. The runtime calls it when registering
		/// native methods for a Java subclass, and it wraps n_GetCurrentParticleNum so that
		/// exceptions are handled at the JNI boundary.
		/// </summary>
		static Delegate GetGetCurrentParticleNumHandler ()
		{
			if (cb_getCurrentParticleNum == null)
				cb_getCurrentParticleNum = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCurrentParticleNum);
			return cb_getCurrentParticleNum;
		}

		/// <summary>
		/// Called from Java. It finds the managed peer of the Java this without taking ownership of
		/// that reference, then reads the virtual property, so a subclass override decides the
		/// count returned to Java.
		/// </summary>
		static int n_GetCurrentParticleNum (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.CurrentParticleNum;
		}
#pragma warning restore 0169

		/// <summary>
		/// Callback delegate for destroy, created on first request.
		/// </summary>
		static Delegate cb_destroy;
#pragma warning disable 0169
		static Delegate GetDestroyHandler ()
		{
			if (cb_destroy == null)
				cb_destroy = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Destroy);
			return cb_destroy;
		}

		/// <summary>
		/// Forwards a Java destroy call to the virtual Destroy, so a subclass override runs;
		/// calling base.Destroy from that override reaches Java.
		/// </summary>
		static void n_Destroy (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Destroy ();
		}
#pragma warning restore 0169

		static Delegate cb_setDuration_J;
#pragma warning disable 0169
		static Delegate GetSetDuration_JHandler ()
		{
			if (cb_setDuration_J == null)
				cb_setDuration_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetDuration_J);
			return cb_setDuration_J;
		}

		/// <summary>
		/// The Java long (J) arrives as a C# long and goes straight to SetDuration, with no
		/// conversion or range check here.
		/// </summary>
		static void n_SetDuration_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetDuration (p0);
		}
#pragma warning restore 0169

		static Delegate cb_setLoop_Z;
#pragma warning disable 0169
		static Delegate GetSetLoop_ZHandler ()
		{
			if (cb_setLoop_Z == null)
				cb_setLoop_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetLoop_Z);
			return cb_setLoop_Z;
		}

		/// <summary>
		/// The Java boolean (Z) arrives as a bool and is passed to the virtual SetLoop unchanged.
		/// </summary>
		static void n_SetLoop_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetLoop (p0);
		}
#pragma warning restore 0169

		static Delegate cb_setMaxParticles_I;
#pragma warning disable 0169
		static Delegate GetSetMaxParticles_IHandler ()
		{
			if (cb_setMaxParticles_I == null)
				cb_setMaxParticles_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMaxParticles_I);
			return cb_setMaxParticles_I;
		}

		/// <summary>
		/// Passes the Java int through to SetMaxParticles without checking its range.
		/// </summary>
		static void n_SetMaxParticles_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetMaxParticles (p0);
		}
#pragma warning restore 0169

		static Delegate cb_setParticleEmission_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_;
#pragma warning disable 0169
		static Delegate GetSetParticleEmission_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_Handler ()
		{
			if (cb_setParticleEmission_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_ == null)
				cb_setParticleEmission_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetParticleEmission_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_);
			return cb_setParticleEmission_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_;
		}

		/// <summary>
		/// Converts the argument handle into its managed wrapper as well as this. A Java null
		/// arrives as IntPtr.Zero, and GetObject returns null for it despite the ! suppression.
		/// That null flows into SetParticleEmission, which sends IntPtr.Zero back, so a Java null
		/// round-trips. With DoNotTransfer, the wrapper does not take ownership of the incoming
		/// reference.
		/// </summary>
		static void n_SetParticleEmission_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.Particle.ParticleEmissionModule p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleEmissionModule> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetParticleEmission (p0);
		}
#pragma warning restore 0169

		static Delegate cb_setParticleLifeTime_J;
#pragma warning disable 0169
		static Delegate GetSetParticleLifeTime_JHandler ()
		{
			if (cb_setParticleLifeTime_J == null)
				cb_setParticleLifeTime_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetParticleLifeTime_J);
			return cb_setParticleLifeTime_J;
		}

		/// <summary>
		/// The long lifetime value is passed through unchanged, like SetDuration's callback.
		/// </summary>
		static void n_SetParticleLifeTime_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetParticleLifeTime (p0);
		}
#pragma warning restore 0169

		static Delegate cb_setParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_;
#pragma warning disable 0169
		static Delegate GetSetParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_Handler ()
		{
			if (cb_setParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_ == null)
				cb_setParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_);
			return cb_setParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_;
		}

		/// <summary>
		/// Same handle-to-wrapper conversion and null handling as the emission callback, here for
		/// the over-life module.
		/// </summary>
		static void n_SetParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.Particle.ParticleOverLifeModule p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverLifeModule> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetParticleOverLifeModule (p0);
		}
#pragma warning restore 0169

		static Delegate cb_setParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_;
#pragma warning disable 0169
		static Delegate GetSetParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_Handler ()
		{
			if (cb_setParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_ == null)
				cb_setParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_);
			return cb_setParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_;
		}

		/// <summary>
		/// Shape-module callback; the handle becomes a ParticleShapeModule wrapper, or null for a
		/// Java null.
		/// </summary>
		static void n_SetParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.Particle.ParticleShapeModule p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleShapeModule> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetParticleShapeModule (p0);
		}
#pragma warning restore 0169

		static Delegate cb_setParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_;
#pragma warning disable 0169
		static Delegate GetSetParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_Handler ()
		{
			if (cb_setParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_ == null)
				cb_setParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_);
			return cb_setParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_;
		}

		/// <summary>
		/// Start-speed callback; the VelocityGenerate handle is converted exactly as in the
		/// emission callback.
		/// </summary>
		static void n_SetParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.Particle.VelocityGenerate p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.VelocityGenerate> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetParticleStartSpeed (p0);
		}
#pragma warning restore 0169

		static Delegate cb_setStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_;
#pragma warning disable 0169
		static Delegate GetSetStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_Handler ()
		{
			if (cb_setStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_ == null)
				cb_setStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_);
			return cb_setStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_;
		}

		/// <summary>
		/// Start-colour callback; the ColorGenerate handle is converted the same way before the
		/// virtual setter runs.
		/// </summary>
		static void n_SetStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.Particle.ColorGenerate p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ColorGenerate> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetStartColor (p0);
		}
#pragma warning restore 0169

		static Delegate cb_setStartParticleSize_II;
#pragma warning disable 0169
		static Delegate GetSetStartParticleSize_IIHandler ()
		{
			if (cb_setStartParticleSize_II == null)
				cb_setStartParticleSize_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int>) n_SetStartParticleSize_II);
			return cb_setStartParticleSize_II;
		}

		/// <summary>
		/// Both ints arrive in Java's argument order and are passed as p0 then p1, matching (II)V.
		/// </summary>
		static void n_SetStartParticleSize_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetStartParticleSize (p0, p1);
		}
#pragma warning restore 0169

		static Delegate cb_setVisible_Z;
#pragma warning disable 0169
		static Delegate GetSetVisible_ZHandler ()
		{
			if (cb_setVisible_Z == null)
				cb_setVisible_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetVisible_Z);
			return cb_setVisible_Z;
		}

		/// <summary>
		/// Forwards Java's setVisible to the virtual SetVisible with the bool unchanged.
		/// </summary>
		static void n_SetVisible_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetVisible (p0);
		}
#pragma warning restore 0169

		public virtual unsafe int CurrentParticleNum {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverlay']/method[@name='getCurrentParticleNum' and count(parameter)=0]"
			[Register ("getCurrentParticleNum", "()I", "GetGetCurrentParticleNumHandler")]
			get {
				// getCurrentParticleNum takes no parameters, so the argument pointer is null, and
				// the int Java returns is handed back as is. For a managed subclass the call is
				// non-virtual, so base.CurrentParticleNum inside an override reaches Java instead
				// of recursing.
				int __rm = JniPeerMembers.InstanceMethods.InvokeVirtualInt32Method ("getCurrentParticleNum.()I", this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverlay']/method[@name='destroy' and count(parameter)=0]"
		[Register ("destroy", "()V", "GetDestroyHandler")]
		public virtual unsafe void Destroy ()
		{
			// Calls Java destroy with no arguments. The managed wrapper and its handle remain,
			// since nothing here disposes them.
			JniPeerMembers.InstanceMethods.InvokeVirtualVoidMethod ("destroy.()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverlay']/method[@name='setDuration' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setDuration", "(J)V", "GetSetDuration_JHandler")]
		public virtual unsafe void SetDuration (long p0)
		{
			// One long slot is stack-allocated and filled with p0. "setDuration.(J)V" keys the
			// cached method by name and signature, so changing either part breaks the lookup.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			JniPeerMembers.InstanceMethods.InvokeVirtualVoidMethod ("setDuration.(J)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverlay']/method[@name='setLoop' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setLoop", "(Z)V", "GetSetLoop_ZHandler")]
		public virtual unsafe void SetLoop (bool p0)
		{
			// p0 becomes a JNI boolean in a single stack slot for setLoop.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			JniPeerMembers.InstanceMethods.InvokeVirtualVoidMethod ("setLoop.(Z)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverlay']/method[@name='setMaxParticles' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setMaxParticles", "(I)V", "GetSetMaxParticles_IHandler")]
		public virtual unsafe void SetMaxParticles (int p0)
		{
			// The int goes to Java as given; nothing here checks its sign or size.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			JniPeerMembers.InstanceMethods.InvokeVirtualVoidMethod ("setMaxParticles.(I)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverlay']/method[@name='setParticleEmission' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.particle.ParticleEmissionModule']]"
		[Register ("setParticleEmission", "(Lcom/amap/api/maps/model/particle/ParticleEmissionModule;)V", "GetSetParticleEmission_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_Handler")]
		public virtual unsafe void SetParticleEmission (global::Com.Amap.Api.Maps.Model.Particle.ParticleEmissionModule? p0)
		{
			// The try/finally keeps p0 alive until Java returns, even if the call throws. Only its
			// raw handle is in __args, and a finalized wrapper would release the reference behind
			// it.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Casting to object makes the null test a plain reference check, bypassing any ==
				// operator overload on the wrapper type. A null module is sent as IntPtr.Zero.
				__args [0] = new JniArgumentValue ((object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JniPeerMembers.InstanceMethods.InvokeVirtualVoidMethod ("setParticleEmission.(Lcom/amap/api/maps/model/particle/ParticleEmissionModule;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverlay']/method[@name='setParticleLifeTime' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setParticleLifeTime", "(J)V", "GetSetParticleLifeTime_JHandler")]
		public virtual unsafe void SetParticleLifeTime (long p0)
		{
			// Same single-long path as SetDuration, but invoking setParticleLifeTime.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			JniPeerMembers.InstanceMethods.InvokeVirtualVoidMethod ("setParticleLifeTime.(J)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverlay']/method[@name='setParticleOverLifeModule' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.particle.ParticleOverLifeModule']]"
		[Register ("setParticleOverLifeModule", "(Lcom/amap/api/maps/model/particle/ParticleOverLifeModule;)V", "GetSetParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_Handler")]
		public virtual unsafe void SetParticleOverLifeModule (global::Com.Amap.Api.Maps.Model.Particle.ParticleOverLifeModule? p0)
		{
			// Same null-to-IntPtr.Zero conversion and KeepAlive as SetParticleEmission, here for
			// an over-life module.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JniPeerMembers.InstanceMethods.InvokeVirtualVoidMethod ("setParticleOverLifeModule.(Lcom/amap/api/maps/model/particle/ParticleOverLifeModule;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverlay']/method[@name='setParticleShapeModule' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.particle.ParticleShapeModule']]"
		[Register ("setParticleShapeModule", "(Lcom/amap/api/maps/model/particle/ParticleShapeModule;)V", "GetSetParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_Handler")]
		public virtual unsafe void SetParticleShapeModule (global::Com.Amap.Api.Maps.Model.Particle.ParticleShapeModule? p0)
		{
			// A null shape module reaches Java as null; the wrapper stays reachable until the call
			// returns.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JniPeerMembers.InstanceMethods.InvokeVirtualVoidMethod ("setParticleShapeModule.(Lcom/amap/api/maps/model/particle/ParticleShapeModule;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverlay']/method[@name='setParticleStartSpeed' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.particle.VelocityGenerate']]"
		[Register ("setParticleStartSpeed", "(Lcom/amap/api/maps/model/particle/VelocityGenerate;)V", "GetSetParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_Handler")]
		public virtual unsafe void SetParticleStartSpeed (global::Com.Amap.Api.Maps.Model.Particle.VelocityGenerate? p0)
		{
			// The velocity argument follows the same handle-and-KeepAlive path as the other object
			// setters.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JniPeerMembers.InstanceMethods.InvokeVirtualVoidMethod ("setParticleStartSpeed.(Lcom/amap/api/maps/model/particle/VelocityGenerate;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverlay']/method[@name='setStartColor' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.particle.ColorGenerate']]"
		[Register ("setStartColor", "(Lcom/amap/api/maps/model/particle/ColorGenerate;)V", "GetSetStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_Handler")]
		public virtual unsafe void SetStartColor (global::Com.Amap.Api.Maps.Model.Particle.ColorGenerate? p0)
		{
			// The colour argument is passed as its handle, or IntPtr.Zero for null, and is kept
			// alive through the call.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JniPeerMembers.InstanceMethods.InvokeVirtualVoidMethod ("setStartColor.(Lcom/amap/api/maps/model/particle/ColorGenerate;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverlay']/method[@name='setStartParticleSize' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("setStartParticleSize", "(II)V", "GetSetStartParticleSize_IIHandler")]
		public virtual unsafe void SetStartParticleSize (int p0, int p1)
		{
			// Two int slots in the order p0, p1 to match setStartParticleSize.(II)V; swapping them
			// would swap the values Java receives.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			JniPeerMembers.InstanceMethods.InvokeVirtualVoidMethod ("setStartParticleSize.(II)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverlay']/method[@name='setVisible' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setVisible", "(Z)V", "GetSetVisible_ZHandler")]
		public virtual unsafe void SetVisible (bool p0)
		{
			// A single boolean slot; the call goes to Java's setVisible through the shared cache.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			JniPeerMembers.InstanceMethods.InvokeVirtualVoidMethod ("setVisible.(Z)V", this, __args);
		}

	}
}
