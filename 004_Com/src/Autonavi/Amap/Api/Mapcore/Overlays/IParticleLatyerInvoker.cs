/*
 * Lets managed code call a Java object that implements the particle layer interface, and lets Java
 * call into a managed implementation of the same interface. For outbound calls, each interface
 * member looks up its Java method ID once per wrapper against class_ref, packs its arguments into
 * a stack-allocated JValue array and makes a JNI call on Handle. For inbound calls, each
 * Get...Handler method builds and caches a static delegate around an n_ method. That n_ method
 * turns the raw JNI pointers back into managed objects and calls the matching interface member.
 * The constructor validates the handle and takes a global class reference before any member can
 * run, and Dispose releases that reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Autonavi.Amap.Api.Mapcore.Overlays
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.amap.api.mapcore.overlays']/interface[@name='IParticleLatyer']"
    [global::Android.Runtime.Register("com/autonavi/amap/api/mapcore/overlays/IParticleLatyer", DoNotGenerateAcw = true)]
    internal class IParticleLatyerInvoker : global::Java.Lang.Object, global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer {
        /// <summary>
        /// Shared by every instance and built once, when the type is first used. It binds the Java
        /// interface name to this managed type. Its JniPeerType supplies the interface class that
        /// Validate checks against, and its ManagedPeerType is what ThresholdType returns.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/autonavi/amap/api/mapcore/overlays/IParticleLatyer", typeof (IParticleLatyerInvoker));

        /// <summary>
        /// Global reference to the runtime class of the one wrapped object, not to the interface,
        /// and every GetMethodID below resolves against it. The constructor sets it and Dispose
        /// resets it to zero, so it is non-zero only while the wrapper is alive.
        /// </summary>
        global::System.IntPtr class_ref;

        /// <summary>
        /// Returns the static member table, so all instances report the same Java and managed types
        /// to the base class.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Handle of the interface class itself, as opposed to class_ref, which is the concrete
        /// class of one wrapped object. Being static, it is available inside Validate before any
        /// instance is constructed.
        /// </summary>
        static IntPtr java_class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Exposes class_ref to the base class as this peer's Java class. It reads as zero once
        /// Dispose has run.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// Pairs with ThresholdClass by naming the managed type registered in _members, which is
        /// IParticleLatyerInvoker.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps a raw JNI handle as the interface. The transfer value says who owns the reference:
        /// with DoNotTransfer the caller keeps it, and with a transferring value the wrapper takes
        /// it over. The new modifier hides the base GetObject so that callers get the interface
        /// type back, and the nullable return type allows a null result.
        /// </summary>
        public static new global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer> (handle, transfer);
        }

        /// <summary>
        /// Runs as the argument of the constructor's base initializer, so the type check happens
        /// before the base class adopts the handle. The check is against the interface class, so
        /// any Java class that implements the interface passes.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            // On a mismatch the message names the object's actual Java class and the expected
            // interface name. For example, a handle to a java.lang.String fails here and is
            // reported as 'java.lang.String'.
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.autonavi.amap.api.mapcore.overlays.IParticleLatyer"));
            // Hands back the same handle unchanged, so it can flow straight into the base
            // constructor.
            return handle;
        }

        /// <summary>
        /// Frees the class reference before calling base.Dispose, which deals with the wrapped
        /// object's own reference. The two are separate global references and each must be freed
        /// exactly once.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            // Zeroing after the delete makes a repeated Dispose skip the delete above, instead of
            // freeing the same global reference twice.
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        /// <summary>
        /// Validate(handle) is evaluated before the base constructor runs, so an incompatible
        /// handle throws InvalidCastException and no peer is created. By the time the body runs,
        /// the base class has set Handle, which the body needs.
        /// </summary>
        public IParticleLatyerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // GetObjectClass returns a local reference to the object's concrete class. A local
            // reference is valid only within the current JNI frame, so it cannot be stored as is.
            IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
            // The global copy stays valid across calls and threads until Dispose deletes it.
            // Holding it also keeps the class loaded, which keeps the cached method IDs valid.
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            // Once the global copy exists the local reference is no longer needed. Freeing it now
            // keeps the thread's local reference table from growing.
            JNIEnv.DeleteLocalRef (local_ref);
        }

        /// <summary>
        /// Cached callback that Java uses to call getCurrentParticleNum on a managed
        /// implementation. It is static, so one delegate serves every instance and stays reachable
        /// for as long as native code may call it.
        /// </summary>
        static Delegate? cb_getCurrentParticleNum;
#pragma warning disable 0169
        /// <summary>
        /// Found by name through the connector string in the interface's Register attribute, not by
        /// direct calls. Renaming this method without changing that string breaks the lookup.
        /// </summary>
        static Delegate GetGetCurrentParticleNumHandler ()
        {
            // Created on first request; every later request returns the same delegate. The
            // delegate takes the JNI environment and this pointer and returns an int, matching
            // n_GetCurrentParticleNum.
            if (cb_getCurrentParticleNum == null)
                cb_getCurrentParticleNum = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCurrentParticleNum);
            return cb_getCurrentParticleNum;
        }

        /// <summary>
        /// Entry point from Java, where native__this is the Java object whose method was called.
        /// The property value becomes the JNI int result directly.
        /// </summary>
        static int n_GetCurrentParticleNum (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer is used because the reference belongs to the JNI call, so the wrapper
            // found or made here must not delete it. The ! adds no runtime check.
            global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Dispatches to whatever managed object GetObject returned. If that object is an
            // IParticleLatyerInvoker, the getter below calls straight back into Java.
            return __this.CurrentParticleNum;
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID cached per wrapper. Zero means it has not been looked up yet.
        /// </summary>
        IntPtr id_getCurrentParticleNum;
        public int CurrentParticleNum {
            get {
                if (id_getCurrentParticleNum == IntPtr.Zero)
                    id_getCurrentParticleNum = JNIEnv.GetMethodID (class_ref, "getCurrentParticleNum", "()I");
                // CallIntMethod hands back the Java int as a C# int, with no conversion.
                return JNIEnv.CallIntMethod (Handle, id_getCurrentParticleNum);
            }
        }

        /// <summary>
        /// Cached in the same way as cb_getCurrentParticleNum, here for the no-argument void
        /// destroy callback.
        /// </summary>
        static Delegate? cb_destroy;
#pragma warning disable 0169
        static Delegate GetDestroyHandler ()
        {
            if (cb_destroy == null)
                cb_destroy = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Destroy);
            return cb_destroy;
        }

        /// <summary>
        /// Forwards a Java destroy call to the managed Destroy of the resolved object.
        /// </summary>
        static void n_Destroy (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.Destroy ();
        }
#pragma warning restore 0169

        IntPtr id_destroy;
        /// <summary>
        /// Calls destroy on the wrapped Java object only. This wrapper is not disposed by it, so
        /// Handle and class_ref stay held until Dispose runs.
        /// </summary>
        public void Destroy ()
        {
            if (id_destroy == IntPtr.Zero)
                id_destroy = JNIEnv.GetMethodID (class_ref, "destroy", "()V");
            // A ()V method needs no argument array, so the call carries only the object handle and
            // the method ID.
            JNIEnv.CallVoidMethod (Handle, id_destroy);
        }

        static Delegate? cb_pause;
#pragma warning disable 0169
        static Delegate GetPauseHandler ()
        {
            if (cb_pause == null)
                cb_pause = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Pause);
            return cb_pause;
        }

        static void n_Pause (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.Pause ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached like id_destroy, and resolved on the first Pause call.
        /// </summary>
        IntPtr id_pause;
        public void Pause ()
        {
            if (id_pause == IntPtr.Zero)
                id_pause = JNIEnv.GetMethodID (class_ref, "pause", "()V");
            JNIEnv.CallVoidMethod (Handle, id_pause);
        }

        /// <summary>
        /// This callback's delegate has one more IntPtr than the no-argument ones, to carry the
        /// Java BitmapDescriptor reference.
        /// </summary>
        static Delegate? cb_setCustomTexture_Lcom_amap_api_maps_model_BitmapDescriptor_;
#pragma warning disable 0169
        static Delegate GetSetCustomTexture_Lcom_amap_api_maps_model_BitmapDescriptor_Handler ()
        {
            if (cb_setCustomTexture_Lcom_amap_api_maps_model_BitmapDescriptor_ == null)
                cb_setCustomTexture_Lcom_amap_api_maps_model_BitmapDescriptor_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCustomTexture_Lcom_amap_api_maps_model_BitmapDescriptor_);
            return cb_setCustomTexture_Lcom_amap_api_maps_model_BitmapDescriptor_;
        }

        static void n_SetCustomTexture_Lcom_amap_api_maps_model_BitmapDescriptor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The argument is wrapped with DoNotTransfer too, since Java still owns it. The ! does
            // no check, so whatever GetObject returns for it is passed on as is.
            global::Com.Amap.Api.Maps.Model.BitmapDescriptor p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BitmapDescriptor> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.SetCustomTexture (p0);
        }
#pragma warning restore 0169

        IntPtr id_setCustomTexture_Lcom_amap_api_maps_model_BitmapDescriptor_;
        /// <summary>
        /// The parameter is declared nullable, so the compiler accepts null from callers.
        /// </summary>
        public unsafe void SetCustomTexture (global::Com.Amap.Api.Maps.Model.BitmapDescriptor? p0)
        {
            if (id_setCustomTexture_Lcom_amap_api_maps_model_BitmapDescriptor_ == IntPtr.Zero)
                id_setCustomTexture_Lcom_amap_api_maps_model_BitmapDescriptor_ = JNIEnv.GetMethodID (class_ref, "setCustomTexture", "(Lcom/amap/api/maps/model/BitmapDescriptor;)V");
            // Holds one JValue slot per Java parameter. Because stackalloc puts the array on the
            // stack, it lives only for this call and needs no freeing.
            JValue* __args = stackalloc JValue [1];
            // The JValue built from the object carries its Java reference into the call.
            __args [0] = new JValue (p0);
            // The argument array must line up with the signature given to GetMethodID. Nothing
            // here compares the two, so any difference reaches the JVM unchecked.
            JNIEnv.CallVoidMethod (Handle, id_setCustomTexture_Lcom_amap_api_maps_model_BitmapDescriptor_, __args);
        }

        static Delegate? cb_setDuration_J;
#pragma warning disable 0169
        static Delegate GetSetDuration_JHandler ()
        {
            if (cb_setDuration_J == null)
                cb_setDuration_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_SetDuration_J);
            return cb_setDuration_J;
        }

        /// <summary>
        /// A long from Java arrives here as a 64-bit C# long and is forwarded unchanged.
        /// </summary>
        static void n_SetDuration_J (IntPtr jnienv, IntPtr native__this, long p0)
        {
            global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.SetDuration (p0);
        }
#pragma warning restore 0169

        IntPtr id_setDuration_J;
        public unsafe void SetDuration (long p0)
        {
            if (id_setDuration_J == IntPtr.Zero)
                id_setDuration_J = JNIEnv.GetMethodID (class_ref, "setDuration", "(J)V");
            JValue* __args = stackalloc JValue [1];
            // Both C# long and Java long are 64-bit, so no narrowing takes place. For example,
            // 5000 reaches Java as 5000L.
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_setDuration_J, __args);
        }

        static Delegate? cb_setLoop_Z;
#pragma warning disable 0169
        static Delegate GetSetLoop_ZHandler ()
        {
            if (cb_setLoop_Z == null)
                cb_setLoop_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetLoop_Z);
            return cb_setLoop_Z;
        }

        /// <summary>
        /// A Java boolean arrives already converted to a C# bool by the delegate shape.
        /// </summary>
        static void n_SetLoop_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.SetLoop (p0);
        }
#pragma warning restore 0169

        IntPtr id_setLoop_Z;
        public unsafe void SetLoop (bool p0)
        {
            if (id_setLoop_Z == IntPtr.Zero)
                id_setLoop_Z = JNIEnv.GetMethodID (class_ref, "setLoop", "(Z)V");
            JValue* __args = stackalloc JValue [1];
            // JValue(bool) carries the flag as the JNI boolean that the Z signature expects.
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_setLoop_Z, __args);
        }

        static Delegate? cb_setMaxParticles_I;
#pragma warning disable 0169
        static Delegate GetSetMaxParticles_IHandler ()
        {
            if (cb_setMaxParticles_I == null)
                cb_setMaxParticles_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetMaxParticles_I);
            return cb_setMaxParticles_I;
        }

        /// <summary>
        /// The int from Java is forwarded with no range check.
        /// </summary>
        static void n_SetMaxParticles_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.SetMaxParticles (p0);
        }
#pragma warning restore 0169

        IntPtr id_setMaxParticles_I;
        public unsafe void SetMaxParticles (int p0)
        {
            if (id_setMaxParticles_I == IntPtr.Zero)
                id_setMaxParticles_I = JNIEnv.GetMethodID (class_ref, "setMaxParticles", "(I)V");
            JValue* __args = stackalloc JValue [1];
            // The count passes through unchanged, with no range check in the wrapper, so a value
            // such as -1 reaches Java as -1.
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_setMaxParticles_I, __args);
        }

        static Delegate? cb_setParticleEmission_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_;
#pragma warning disable 0169
        static Delegate GetSetParticleEmission_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_Handler ()
        {
            if (cb_setParticleEmission_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_ == null)
                cb_setParticleEmission_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetParticleEmission_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_);
            return cb_setParticleEmission_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_;
        }

        static void n_SetParticleEmission_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The emission module is wrapped without taking ownership, the same way the texture
            // argument is handled.
            global::Com.Amap.Api.Maps.Model.Particle.ParticleEmissionModule p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleEmissionModule> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.SetParticleEmission (p0);
        }
#pragma warning restore 0169

        IntPtr id_setParticleEmission_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_;
        public unsafe void SetParticleEmission (global::Com.Amap.Api.Maps.Model.Particle.ParticleEmissionModule? p0)
        {
            if (id_setParticleEmission_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_ == IntPtr.Zero)
                id_setParticleEmission_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_ = JNIEnv.GetMethodID (class_ref, "setParticleEmission", "(Lcom/amap/api/maps/model/particle/ParticleEmissionModule;)V");
            JValue* __args = stackalloc JValue [1];
            // Follows the same single-object argument path as SetCustomTexture, here with the
            // module's Java reference.
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_setParticleEmission_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_, __args);
        }

        static Delegate? cb_setParticleLifeTime_J;
#pragma warning disable 0169
        static Delegate GetSetParticleLifeTime_JHandler ()
        {
            if (cb_setParticleLifeTime_J == null)
                cb_setParticleLifeTime_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_SetParticleLifeTime_J);
            return cb_setParticleLifeTime_J;
        }

        static void n_SetParticleLifeTime_J (IntPtr jnienv, IntPtr native__this, long p0)
        {
            global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.SetParticleLifeTime (p0);
        }
#pragma warning restore 0169

        IntPtr id_setParticleLifeTime_J;
        public unsafe void SetParticleLifeTime (long p0)
        {
            if (id_setParticleLifeTime_J == IntPtr.Zero)
                id_setParticleLifeTime_J = JNIEnv.GetMethodID (class_ref, "setParticleLifeTime", "(J)V");
            JValue* __args = stackalloc JValue [1];
            // Passes a 64-bit value, as in SetDuration. Both methods are registered with the same
            // (J)V shape but resolve to different Java methods.
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_setParticleLifeTime_J, __args);
        }

        static Delegate? cb_setParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_;
#pragma warning disable 0169
        static Delegate GetSetParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_Handler ()
        {
            if (cb_setParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_ == null)
                cb_setParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_);
            return cb_setParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_;
        }

        static void n_SetParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Java keeps ownership of the module object, so DoNotTransfer is used here as well.
            global::Com.Amap.Api.Maps.Model.Particle.ParticleOverLifeModule p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverLifeModule> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.SetParticleOverLifeModule (p0);
        }
#pragma warning restore 0169

        IntPtr id_setParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_;
        public unsafe void SetParticleOverLifeModule (global::Com.Amap.Api.Maps.Model.Particle.ParticleOverLifeModule? p0)
        {
            if (id_setParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_ == IntPtr.Zero)
                id_setParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_ = JNIEnv.GetMethodID (class_ref, "setParticleOverLifeModule", "(Lcom/amap/api/maps/model/particle/ParticleOverLifeModule;)V");
            JValue* __args = stackalloc JValue [1];
            // Passes the over-life module's Java reference as the only argument.
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_setParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_, __args);
        }

        static Delegate? cb_setParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_;
#pragma warning disable 0169
        static Delegate GetSetParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_Handler ()
        {
            if (cb_setParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_ == null)
                cb_setParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_);
            return cb_setParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_;
        }

        static void n_SetParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The shape module from Java is wrapped without ownership before it is forwarded.
            global::Com.Amap.Api.Maps.Model.Particle.ParticleShapeModule p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleShapeModule> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.SetParticleShapeModule (p0);
        }
#pragma warning restore 0169

        IntPtr id_setParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_;
        public unsafe void SetParticleShapeModule (global::Com.Amap.Api.Maps.Model.Particle.ParticleShapeModule? p0)
        {
            if (id_setParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_ == IntPtr.Zero)
                id_setParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_ = JNIEnv.GetMethodID (class_ref, "setParticleShapeModule", "(Lcom/amap/api/maps/model/particle/ParticleShapeModule;)V");
            JValue* __args = stackalloc JValue [1];
            // Passes the shape module's Java reference as the only argument.
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_setParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_, __args);
        }

        static Delegate? cb_setParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_;
#pragma warning disable 0169
        static Delegate GetSetParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_Handler ()
        {
            if (cb_setParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_ == null)
                cb_setParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_);
            return cb_setParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_;
        }

        static void n_SetParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The velocity argument from Java is wrapped without ownership, as the other object
            // arguments are.
            global::Com.Amap.Api.Maps.Model.Particle.VelocityGenerate p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.VelocityGenerate> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.SetParticleStartSpeed (p0);
        }
#pragma warning restore 0169

        IntPtr id_setParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_;
        public unsafe void SetParticleStartSpeed (global::Com.Amap.Api.Maps.Model.Particle.VelocityGenerate? p0)
        {
            if (id_setParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_ == IntPtr.Zero)
                id_setParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_ = JNIEnv.GetMethodID (class_ref, "setParticleStartSpeed", "(Lcom/amap/api/maps/model/particle/VelocityGenerate;)V");
            JValue* __args = stackalloc JValue [1];
            // Passes the velocity object's Java reference as the only argument.
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_setParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_, __args);
        }

        static Delegate? cb_setPreWram_Z;
#pragma warning disable 0169
        static Delegate GetSetPreWram_ZHandler ()
        {
            if (cb_setPreWram_Z == null)
                cb_setPreWram_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetPreWram_Z);
            return cb_setPreWram_Z;
        }

        /// <summary>
        /// Forwards the Java boolean to SetPreWram on the resolved object.
        /// </summary>
        static void n_SetPreWram_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.SetPreWram (p0);
        }
#pragma warning restore 0169

        IntPtr id_setPreWram_Z;
        public unsafe void SetPreWram (bool p0)
        {
            if (id_setPreWram_Z == IntPtr.Zero)
                id_setPreWram_Z = JNIEnv.GetMethodID (class_ref, "setPreWram", "(Z)V");
            JValue* __args = stackalloc JValue [1];
            // Carries the flag as a JNI boolean.
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_setPreWram_Z, __args);
        }

        static Delegate? cb_setStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_;
#pragma warning disable 0169
        static Delegate GetSetStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_Handler ()
        {
            if (cb_setStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_ == null)
                cb_setStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_);
            return cb_setStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_;
        }

        static void n_SetStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The color argument from Java is wrapped without ownership before it is forwarded.
            global::Com.Amap.Api.Maps.Model.Particle.ColorGenerate p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ColorGenerate> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.SetStartColor (p0);
        }
#pragma warning restore 0169

        IntPtr id_setStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_;
        public unsafe void SetStartColor (global::Com.Amap.Api.Maps.Model.Particle.ColorGenerate? p0)
        {
            if (id_setStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_ == IntPtr.Zero)
                id_setStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_ = JNIEnv.GetMethodID (class_ref, "setStartColor", "(Lcom/amap/api/maps/model/particle/ColorGenerate;)V");
            JValue* __args = stackalloc JValue [1];
            // Passes the color object's Java reference as the only argument.
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_setStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_, __args);
        }

        /// <summary>
        /// The delegate shape here carries two int parameters after the environment and this
        /// pointers.
        /// </summary>
        static Delegate? cb_setStartParticleSize_II;
#pragma warning disable 0169
        static Delegate GetSetStartParticleSize_IIHandler ()
        {
            if (cb_setStartParticleSize_II == null)
                cb_setStartParticleSize_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_V) n_SetStartParticleSize_II);
            return cb_setStartParticleSize_II;
        }

        /// <summary>
        /// Java passes the two ints in declaration order, and they are forwarded to
        /// SetStartParticleSize in that same order.
        /// </summary>
        static void n_SetStartParticleSize_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
        {
            global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.SetStartParticleSize (p0, p1);
        }
#pragma warning restore 0169

        IntPtr id_setStartParticleSize_II;
        public unsafe void SetStartParticleSize (int p0, int p1)
        {
            if (id_setStartParticleSize_II == IntPtr.Zero)
                id_setStartParticleSize_II = JNIEnv.GetMethodID (class_ref, "setStartParticleSize", "(II)V");
            // There are two slots because the signature (II) has two parameters. Slot 0 is the
            // first Java argument and slot 1 the second, so swapping the assignments would swap
            // the values Java sees: a call with (10, 20) would arrive as (20, 10).
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            JNIEnv.CallVoidMethod (Handle, id_setStartParticleSize_II, __args);
        }

        static Delegate? cb_setVisible_Z;
#pragma warning disable 0169
        static Delegate GetSetVisible_ZHandler ()
        {
            if (cb_setVisible_Z == null)
                cb_setVisible_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetVisible_Z);
            return cb_setVisible_Z;
        }

        static void n_SetVisible_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Forwards the visibility flag from Java to the resolved object.
            __this.SetVisible (p0);
        }
#pragma warning restore 0169

        IntPtr id_setVisible_Z;
        public unsafe void SetVisible (bool p0)
        {
            if (id_setVisible_Z == IntPtr.Zero)
                id_setVisible_Z = JNIEnv.GetMethodID (class_ref, "setVisible", "(Z)V");
            JValue* __args = stackalloc JValue [1];
            // Carries the visibility flag as a JNI boolean.
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_setVisible_Z, __args);
        }

        static Delegate? cb_start;
#pragma warning disable 0169
        static Delegate GetStartHandler ()
        {
            if (cb_start == null)
                cb_start = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Start);
            return cb_start;
        }

        static void n_Start (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Forwards a Java start call to the managed Start.
            __this.Start ();
        }
#pragma warning restore 0169

        IntPtr id_start;
        public void Start ()
        {
            if (id_start == IntPtr.Zero)
                id_start = JNIEnv.GetMethodID (class_ref, "start", "()V");
            // A no-argument void call on the wrapped object, using the same cached-ID pattern as
            // Destroy and Pause.
            JNIEnv.CallVoidMethod (Handle, id_start);
        }

        static Delegate? cb_stop;
#pragma warning disable 0169
        static Delegate GetStopHandler ()
        {
            if (cb_stop == null)
                cb_stop = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Stop);
            return cb_stop;
        }

        static void n_Stop (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Forwards a Java stop call to the managed Stop.
            __this.Stop ();
        }
#pragma warning restore 0169

        IntPtr id_stop;
        public void Stop ()
        {
            if (id_stop == IntPtr.Zero)
                id_stop = JNIEnv.GetMethodID (class_ref, "stop", "()V");
            // The ID is resolved on the first Stop call and reused afterwards, like every other
            // id_ field in this class.
            JNIEnv.CallVoidMethod (Handle, id_stop);
        }

    }
}
