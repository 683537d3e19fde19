/*
 * Exposes a Java route-search class to .NET. Each public method packs its one argument into a JNI
 * argument array and calls the matching Java method through the shared _members table. The static
 * n_ methods and their Get...Handler factories carry calls from Java back into managed overrides.
 * Route calculations come in two forms: one returns a result object and the other returns nothing.
 * The events at the end build on the three listener setters: adding the first handler creates and
 * installs a listener implementor, and removing the last handler clears the Java listener by
 * passing null.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Services.Route
{
    public partial class RouteSearch : global::Java.Lang.Object
    {
        /// <summary>
        /// Shared by every call in this class. It binds the Java class name to this managed type
        /// and resolves each Java method from the "name.signature" key passed to the Invoke calls.
        /// That key must match the Java method name and JNI signature exactly, or the lookup fails
        /// at run time.
        /// </summary>
        private static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/amap/api/services/route/RouteSearch", typeof (global::Com.Amap.Api.Services.Route.RouteSearch));

        /// <summary>
        /// Entry point used when Java calls calculateRideRoute on an object whose managed peer is a
        /// RouteSearch. The call is routed through the virtual managed method, so a managed
        /// override takes effect.
        /// </summary>
        static IntPtr n_CalculateRideRoute_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // DoNotTransfer is used because both incoming handles are JNI local references owned
            // by the caller's frame. The wrappers must not delete them.
            var __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch.RideRouteQuery> (native_p0, JniHandleOwnership.DoNotTransfer);
            // The managed result is handed back to Java as a new local reference. A null result
            // becomes a null handle.
            return JNIEnv.ToLocalJniHandle (__this.CalculateRideRoute (p0));
        }

        /// <summary>
        /// The Register attribute links this method to the Java name and signature, and it names
        /// the static handler factory the runtime uses to connect Java-side calls to managed
        /// overrides.
        /// </summary>
        [global::Android.Runtime.Register ("calculateRideRoute", "(Lcom/amap/api/services/route/RouteSearch$RideRouteQuery;)Lcom/amap/api/services/route/RideRouteResult;", "GetCalculateRideRoute_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_Handler")]
        public virtual unsafe global::Com.Amap.Api.Services.Route.RideRouteResult CalculateRideRoute (global::Com.Amap.Api.Services.Route.RouteSearch.RideRouteQuery p0)
        {
            try {
                // One slot is enough because the Java method takes exactly one parameter. The slot
                // lives on the stack only for the duration of this call.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null query is passed as IntPtr.Zero, so Java receives null rather than the
				// call failing here. Whatever Java does with a null query decides the outcome.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Calls the Java method through _members with this instance as the receiver. __rm
				// is the raw local reference to the returned Java object.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("calculateRideRoute.(Lcom/amap/api/services/route/RouteSearch$RideRouteQuery;)Lcom/amap/api/services/route/RideRouteResult;", this, __args);
				// TransferLocalRef hands the local reference to the wrapper, which takes over its
				// release. Without it the reference would leak, and a double release would happen
				// if it were freed again here.
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RideRouteResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
				// Keeps p0 reachable until the Java call has returned. Otherwise its wrapper could
				// be collected and its handle released while Java is still using it.
				global::System.GC.KeepAlive (p0);
			}
        }

        /// <summary>
        /// Lazily builds and caches the delegate Java uses to reach n_CalculateRideRouteAsyn. The
        /// _JniMarshal_PPL_V shape means env pointer, this pointer, one object reference and a void
        /// return. JNINativeWrapper.CreateDelegate wraps the target so managed exceptions are
        /// handled at the JNI boundary.
        /// </summary>
        static Delegate GetCalculateRideRouteAsyn_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_Handler ()
        {
            // The null check makes creation happen once per field. Later registrations reuse the
            // same delegate instance, which also keeps it from being collected while Java holds a
            // pointer to it.
            if (cb_calculateRideRouteAsyn_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_ == null)
                cb_calculateRideRouteAsyn_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_CalculateRideRouteAsyn_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_);
            return cb_calculateRideRouteAsyn_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_;
        }

        /// <summary>
        /// Java-to-managed bridge for the no-result ride calculation. It wraps the receiver and
        /// argument without taking ownership of either handle and forwards to the virtual method.
        /// </summary>
        static void n_CalculateRideRouteAsyn_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch.RideRouteQuery> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.CalculateRideRouteAsyn (p0);
        }

        /// <summary>
        /// Same argument handling as CalculateRideRoute, but the Java method returns void, so no
        /// result object is produced. The call returns once the Java method returns.
        /// </summary>
        [global::Android.Runtime.Register ("calculateRideRouteAsyn", "(Lcom/amap/api/services/route/RouteSearch$RideRouteQuery;)V", "GetCalculateRideRouteAsyn_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_Handler")]
        public virtual unsafe void CalculateRideRouteAsyn (global::Com.Amap.Api.Services.Route.RouteSearch.RideRouteQuery p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The Void variant is used because the signature ends in V. Using the object
				// variant here would not match the resolved method.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("calculateRideRouteAsyn.(Lcom/amap/api/services/route/RouteSearch$RideRouteQuery;)V", this, __args);
            } finally {
				global::System.GC.KeepAlive (p0);
			}
        }

        /// <summary>
        /// Handler factory for the truck calculation that returns a result. Its delegate type ends
        /// in L because the Java method returns an object reference, unlike the void Asyn
        /// factories.
        /// </summary>
        static Delegate GetCalculateTruckRoute_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_Handler ()
        {
            // Created once and cached in the static field; later calls return the cached delegate.
            if (cb_calculateTruckRoute_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_ == null)
                cb_calculateTruckRoute_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CalculateTruckRoute_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_);
            return cb_calculateTruckRoute_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_;
        }

        /// <summary>
        /// Converts the Java receiver and TruckRouteQuery handles to wrappers without taking
        /// ownership, runs the managed CalculateTruckRoute, and returns a fresh local reference to
        /// the result.
        /// </summary>
        static IntPtr n_CalculateTruckRoute_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch.TruckRouteQuery> (native_p0, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.CalculateTruckRoute (p0));
        }

        /// <summary>
        /// The result type name TruckRouteRestult appears both in the JNI signature and in the
        /// managed return type. Both must stay exactly as written to match the Java class.
        /// </summary>
        [global::Android.Runtime.Register ("calculateTruckRoute", "(Lcom/amap/api/services/route/RouteSearch$TruckRouteQuery;)Lcom/amap/api/services/route/TruckRouteRestult;", "GetCalculateTruckRoute_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_Handler")]
        public virtual unsafe global::Com.Amap.Api.Services.Route.TruckRouteRestult CalculateTruckRoute (global::Com.Amap.Api.Services.Route.RouteSearch.TruckRouteQuery p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("calculateTruckRoute.(Lcom/amap/api/services/route/RouteSearch$TruckRouteQuery;)Lcom/amap/api/services/route/TruckRouteRestult;", this, __args);
				// Ownership of the returned local reference moves to the wrapper, as in
				// CalculateRideRoute. A null handle yields a null result.
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.TruckRouteRestult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
				global::System.GC.KeepAlive (p0);
			}
        }

        /// <summary>
        /// Caches the void-returning delegate for the no-result truck calculation.
        /// </summary>
        static Delegate GetCalculateTruckRouteAsyn_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_Handler ()
        {
            if (cb_calculateTruckRouteAsyn_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_ == null)
                cb_calculateTruckRouteAsyn_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_CalculateTruckRouteAsyn_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_);
            return cb_calculateTruckRouteAsyn_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_;
        }

        /// <summary>
        /// Forwards a Java-side call of calculateTruckRouteAsyn to the managed virtual method.
        /// Nothing is returned to Java.
        /// </summary>
        static void n_CalculateTruckRouteAsyn_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch.TruckRouteQuery> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.CalculateTruckRouteAsyn (p0);
        }

        /// <summary>
        /// No result object comes back. The TruckRouteQuery is passed as a handle, or as null when
        /// p0 is null.
        /// </summary>
        [global::Android.Runtime.Register ("calculateTruckRouteAsyn", "(Lcom/amap/api/services/route/RouteSearch$TruckRouteQuery;)V", "GetCalculateTruckRouteAsyn_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_Handler")]
        public virtual unsafe void CalculateTruckRouteAsyn (global::Com.Amap.Api.Services.Route.RouteSearch.TruckRouteQuery p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("calculateTruckRouteAsyn.(Lcom/amap/api/services/route/RouteSearch$TruckRouteQuery;)V", this, __args);
            } finally {
				// Keeps the query alive through the Java call, for the same reason as in the other
				// wrappers.
				global::System.GC.KeepAlive (p0);
			}
        }

        /// <summary>
        /// Handler factory for the walk calculation that returns a result. It uses the PPL_L
        /// delegate shape because an object handle is returned.
        /// </summary>
        static Delegate GetCalculateWalkRoute_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_Handler ()
        {
            if (cb_calculateWalkRoute_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_ == null)
                cb_calculateWalkRoute_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CalculateWalkRoute_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_);
            return cb_calculateWalkRoute_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_;
        }

        /// <summary>
        /// Java-to-managed bridge for calculateWalkRoute. It returns the managed result as a local
        /// reference Java can use.
        /// </summary>
        static IntPtr n_CalculateWalkRoute_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch.WalkRouteQuery> (native_p0, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.CalculateWalkRoute (p0));
        }

        /// <summary>
        /// Synchronous walk variant: the WalkRouteResult is produced by this call and wrapped
        /// before returning.
        /// </summary>
        [global::Android.Runtime.Register ("calculateWalkRoute", "(Lcom/amap/api/services/route/RouteSearch$WalkRouteQuery;)Lcom/amap/api/services/route/WalkRouteResult;", "GetCalculateWalkRoute_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_Handler")]
        public virtual unsafe global::Com.Amap.Api.Services.Route.WalkRouteResult CalculateWalkRoute (global::Com.Amap.Api.Services.Route.RouteSearch.WalkRouteQuery p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("calculateWalkRoute.(Lcom/amap/api/services/route/RouteSearch$WalkRouteQuery;)Lcom/amap/api/services/route/WalkRouteResult;", this, __args);
				// TransferLocalRef makes the returned wrapper responsible for the Java local
				// reference.
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.WalkRouteResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
				global::System.GC.KeepAlive (p0);
			}
        }

        /// <summary>
        /// Caches the void-returning delegate for the no-result walk calculation.
        /// </summary>
        static Delegate GetCalculateWalkRouteAsyn_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_Handler ()
        {
            if (cb_calculateWalkRouteAsyn_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_ == null)
                cb_calculateWalkRouteAsyn_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_CalculateWalkRouteAsyn_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_);
            return cb_calculateWalkRouteAsyn_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_;
        }

        /// <summary>
        /// Forwards Java calls of calculateWalkRouteAsyn into the managed virtual method.
        /// </summary>
        static void n_CalculateWalkRouteAsyn_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch.WalkRouteQuery> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.CalculateWalkRouteAsyn (p0);
        }

        /// <summary>
        /// Passes the walk query to the Java method and returns nothing.
        /// </summary>
        [global::Android.Runtime.Register ("calculateWalkRouteAsyn", "(Lcom/amap/api/services/route/RouteSearch$WalkRouteQuery;)V", "GetCalculateWalkRouteAsyn_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_Handler")]
        public virtual unsafe void CalculateWalkRouteAsyn (global::Com.Amap.Api.Services.Route.RouteSearch.WalkRouteQuery p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("calculateWalkRouteAsyn.(Lcom/amap/api/services/route/RouteSearch$WalkRouteQuery;)V", this, __args);
            } finally {
				global::System.GC.KeepAlive (p0);
			}
        }

        /// <summary>
        /// Handler factory for the route-plan listener setter, which takes one object and returns
        /// void.
        /// </summary>
        static Delegate GetSetOnRoutePlanSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRoutePlanSearchListener_Handler ()
        {
            if (cb_setOnRoutePlanSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRoutePlanSearchListener_ == null)
                cb_setOnRoutePlanSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRoutePlanSearchListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnRoutePlanSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRoutePlanSearchListener_);
            return cb_setOnRoutePlanSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRoutePlanSearchListener_;
        }

        /// <summary>
        /// Bridges a Java call of setOnRoutePlanSearchListener to the managed setter. The incoming
        /// handle is wrapped as the listener interface type.
        /// </summary>
        static void n_SetOnRoutePlanSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRoutePlanSearchListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch.IOnRoutePlanSearchListener> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetOnRoutePlanSearchListener (p0);
        }

        /// <summary>
        /// Installs a listener object on the Java side. The RoutePlanSearch event calls this method
        /// with an implementor on its first add, and with null once its last handler is removed.
        /// </summary>
        [global::Android.Runtime.Register ("setOnRoutePlanSearchListener", "(Lcom/amap/api/services/route/RouteSearch$OnRoutePlanSearchListener;)V", "GetSetOnRoutePlanSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRoutePlanSearchListener_Handler")]
        public virtual unsafe void SetOnRoutePlanSearchListener (global::Com.Amap.Api.Services.Route.RouteSearch.IOnRoutePlanSearchListener p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The listener is cast to Java.Lang.Object to obtain its JNI handle. A null
				// listener passes IntPtr.Zero, which is how the event code clears the Java
				// listener.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setOnRoutePlanSearchListener.(Lcom/amap/api/services/route/RouteSearch$OnRoutePlanSearchListener;)V", this, __args);
            } finally {
				global::System.GC.KeepAlive (p0);
			}
        }

        /// <summary>
        /// Handler factory for the truck listener setter.
        /// </summary>
        static Delegate GetSetOnTruckRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnTruckRouteSearchListener_Handler ()
        {
            if (cb_setOnTruckRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnTruckRouteSearchListener_ == null)
                cb_setOnTruckRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnTruckRouteSearchListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnTruckRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnTruckRouteSearchListener_);
            return cb_setOnTruckRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnTruckRouteSearchListener_;
        }

        /// <summary>
        /// Bridges Java calls of setOnTruckRouteSearchListener into the managed setter.
        /// </summary>
        static void n_SetOnTruckRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnTruckRouteSearchListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch.IOnTruckRouteSearchListener> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetOnTruckRouteSearchListener (p0);
        }

        /// <summary>
        /// Installs the truck listener on the Java side. The TruckRouteSearch event drives this
        /// setter through its own implementor.
        /// </summary>
        [global::Android.Runtime.Register ("setOnTruckRouteSearchListener", "(Lcom/amap/api/services/route/RouteSearch$OnTruckRouteSearchListener;)V", "GetSetOnTruckRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnTruckRouteSearchListener_Handler")]
        public virtual unsafe void SetOnTruckRouteSearchListener (global::Com.Amap.Api.Services.Route.RouteSearch.IOnTruckRouteSearchListener p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setOnTruckRouteSearchListener.(Lcom/amap/api/services/route/RouteSearch$OnTruckRouteSearchListener;)V", this, __args);
            } finally {
				global::System.GC.KeepAlive (p0);
			}
        }

        /// <summary>
        /// Handler factory for the general route listener setter.
        /// </summary>
        static Delegate GetSetRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRouteSearchListener_Handler ()
        {
            if (cb_setRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRouteSearchListener_ == null)
                cb_setRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRouteSearchListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRouteSearchListener_);
            return cb_setRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRouteSearchListener_;
        }

        /// <summary>
        /// Bridges Java calls of setRouteSearchListener into the managed setter.
        /// </summary>
        static void n_SetRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRouteSearchListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListener> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetRouteSearchListener (p0);
        }

        /// <summary>
        /// One listener serves four events: BusRouteSearched, DriveRouteSearched, RideRouteSearched
        /// and WalkRouteSearched. All four pass through this setter and share one implementor.
        /// </summary>
        [global::Android.Runtime.Register ("setRouteSearchListener", "(Lcom/amap/api/services/route/RouteSearch$OnRouteSearchListener;)V", "GetSetRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRouteSearchListener_Handler")]
        public virtual unsafe void SetRouteSearchListener (global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListener p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setRouteSearchListener.(Lcom/amap/api/services/route/RouteSearch$OnRouteSearchListener;)V", this, __args);
            } finally {
				global::System.GC.KeepAlive (p0);
			}
        }

        /// <summary>
        /// Adapts the route-plan listener to a .NET event. The implementor is referenced weakly
        /// through weak_implementor_SetOnRoutePlanSearchListener.
        /// </summary>
        public event global::System.EventHandler<global::Com.Amap.Api.Services.Route.RouteSearch.RoutePlanSearchEventArgs> RoutePlanSearch {
            add {
                // If no live implementor exists, EventHelper creates one with the factory, stores
                // it weakly and passes it to SetOnRoutePlanSearchListener, then attaches the
                // handler. If one exists, only the handler is attached, so the Java listener is
                // set once, not once per handler.
                global::Java.Interop.EventHelper.AddEventHandler<global::Com.Amap.Api.Services.Route.RouteSearch.IOnRoutePlanSearchListener, global::Com.Amap.Api.Services.Route.RouteSearch.IOnRoutePlanSearchListenerImplementor>(
                        ref weak_implementor_SetOnRoutePlanSearchListener,
                        __CreateIOnRoutePlanSearchListenerImplementor,
                        SetOnRoutePlanSearchListener,
                        __h => __h.Handler += value);
            }
            remove {
                // Detaches the handler. When __IsEmpty reports no handlers left, the lambda passes
                // null to the setter, clearing the Java listener, and the weak reference is
                // dropped. The lambda ignores its argument.
                global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Amap.Api.Services.Route.RouteSearch.IOnRoutePlanSearchListener, global::Com.Amap.Api.Services.Route.RouteSearch.IOnRoutePlanSearchListenerImplementor>(
                        ref weak_implementor_SetOnRoutePlanSearchListener,
                        global::Com.Amap.Api.Services.Route.RouteSearch.IOnRoutePlanSearchListenerImplementor.__IsEmpty,
                        __v => SetOnRoutePlanSearchListener (null),
                        __h => __h.Handler -= value);
            }
        }

        /// <summary>
        /// Factory passed to EventHelper for the route-plan event. It hands this RouteSearch
        /// instance to the implementor.
        /// </summary>
        global::Com.Amap.Api.Services.Route.RouteSearch.IOnRoutePlanSearchListenerImplementor __CreateIOnRoutePlanSearchListenerImplementor ()
        {
            return new global::Com.Amap.Api.Services.Route.RouteSearch.IOnRoutePlanSearchListenerImplementor (this);
        }

        /// <summary>
        /// Same add and remove pattern as RoutePlanSearch, but for the truck listener and its own
        /// weak implementor field.
        /// </summary>
        public event global::System.EventHandler<global::Com.Amap.Api.Services.Route.RouteSearch.TruckRouteSearchEventArgs> TruckRouteSearch {
            add {
                global::Java.Interop.EventHelper.AddEventHandler<global::Com.Amap.Api.Services.Route.RouteSearch.IOnTruckRouteSearchListener, global::Com.Amap.Api.Services.Route.RouteSearch.IOnTruckRouteSearchListenerImplementor>(
                        ref weak_implementor_SetOnTruckRouteSearchListener,
                        __CreateIOnTruckRouteSearchListenerImplementor,
                        SetOnTruckRouteSearchListener,
                        __h => __h.Handler += value);
            }
            remove {
                global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Amap.Api.Services.Route.RouteSearch.IOnTruckRouteSearchListener, global::Com.Amap.Api.Services.Route.RouteSearch.IOnTruckRouteSearchListenerImplementor>(
                        ref weak_implementor_SetOnTruckRouteSearchListener,
                        global::Com.Amap.Api.Services.Route.RouteSearch.IOnTruckRouteSearchListenerImplementor.__IsEmpty,
                        __v => SetOnTruckRouteSearchListener (null),
                        __h => __h.Handler -= value);
            }
        }

        /// <summary>
        /// Factory used only when the truck event gets a handler and no live implementor exists.
        /// </summary>
        global::Com.Amap.Api.Services.Route.RouteSearch.IOnTruckRouteSearchListenerImplementor __CreateIOnTruckRouteSearchListenerImplementor ()
        {
            return new global::Com.Amap.Api.Services.Route.RouteSearch.IOnTruckRouteSearchListenerImplementor (this);
        }

        /// <summary>
        /// First of four events sharing weak_implementor_SetRouteSearchListener. Adding a bus
        /// handler after, say, a walk handler reuses that implementor and does not call
        /// SetRouteSearchListener again.
        /// </summary>
        public event global::System.EventHandler<global::Com.Amap.Api.Services.Route.RouteSearch.BusRouteSearchedEventArgs> BusRouteSearched {
            add {
                global::Java.Interop.EventHelper.AddEventHandler<global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListener, global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListenerImplementor>(
                        ref weak_implementor_SetRouteSearchListener,
                        __CreateIOnRouteSearchListenerImplementor,
                        SetRouteSearchListener,
                        __h => __h.OnBusRouteSearchedHandler += value);
            }
            remove {
                // Removing a bus handler clears the Java listener only if __IsEmpty holds for the
                // shared implementor. For example, with one walk handler still attached, the
                // listener stays installed.
                global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListener, global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListenerImplementor>(
                        ref weak_implementor_SetRouteSearchListener,
                        global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListenerImplementor.__IsEmpty,
                        __v => SetRouteSearchListener (null),
                        __h => __h.OnBusRouteSearchedHandler -= value);
            }
        }

        /// <summary>
        /// Attaches to the drive handler list of the shared implementor. Installation and removal
        /// of the Java listener follow the bus event.
        /// </summary>
        public event global::System.EventHandler<global::Com.Amap.Api.Services.Route.RouteSearch.DriveRouteSearchedEventArgs> DriveRouteSearched {
            add {
                global::Java.Interop.EventHelper.AddEventHandler<global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListener, global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListenerImplementor>(
                        ref weak_implementor_SetRouteSearchListener,
                        __CreateIOnRouteSearchListenerImplementor,
                        SetRouteSearchListener,
                        __h => __h.OnDriveRouteSearchedHandler += value);
            }
            remove {
                global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListener, global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListenerImplementor>(
                        ref weak_implementor_SetRouteSearchListener,
                        global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListenerImplementor.__IsEmpty,
                        __v => SetRouteSearchListener (null),
                        __h => __h.OnDriveRouteSearchedHandler -= value);
            }
        }

        /// <summary>
        /// Attaches to the ride handler list of the same shared implementor.
        /// </summary>
        public event global::System.EventHandler<global::Com.Amap.Api.Services.Route.RouteSearch.RideRouteSearchedEventArgs> RideRouteSearched {
            add {
                global::Java.Interop.EventHelper.AddEventHandler<global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListener, global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListenerImplementor>(
                        ref weak_implementor_SetRouteSearchListener,
                        __CreateIOnRouteSearchListenerImplementor,
                        SetRouteSearchListener,
                        __h => __h.OnRideRouteSearchedHandler += value);
            }
            remove {
                global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListener, global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListenerImplementor>(
                        ref weak_implementor_SetRouteSearchListener,
                        global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListenerImplementor.__IsEmpty,
                        __v => SetRouteSearchListener (null),
                        __h => __h.OnRideRouteSearchedHandler -= value);
            }
        }

        /// <summary>
        /// Attaches to the walk handler list of the same shared implementor.
        /// </summary>
        public event global::System.EventHandler<global::Com.Amap.Api.Services.Route.RouteSearch.WalkRouteSearchedEventArgs> WalkRouteSearched {
            add {
                global::Java.Interop.EventHelper.AddEventHandler<global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListener, global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListenerImplementor>(
                        ref weak_implementor_SetRouteSearchListener,
                        __CreateIOnRouteSearchListenerImplementor,
                        SetRouteSearchListener,
                        __h => __h.OnWalkRouteSearchedHandler += value);
            }
            remove {
                global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListener, global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListenerImplementor>(
                        ref weak_implementor_SetRouteSearchListener,
                        global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListenerImplementor.__IsEmpty,
                        __v => SetRouteSearchListener (null),
                        __h => __h.OnWalkRouteSearchedHandler -= value);
            }
        }

        /// <summary>
        /// Single factory for all four shared events, so whichever event is added first creates the
        /// implementor the other three then reuse.
        /// </summary>
        global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListenerImplementor __CreateIOnRouteSearchListenerImplementor ()
        {
            return new global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListenerImplementor (this);
        }
    }
}
