/*
 * Lets managed code call, through JNI, a Java object that implements the Java route-search
 * interface. The constructor checks the handle against that interface and keeps a global reference
 * to the object's concrete class. On first use, each public method looks up its Java method ID
 * against that class, caches it for this instance, puts its one argument in a stack JValue and
 * calls through JNIEnv. Each static cb_ field, Get...Handler method and n_ function works the
 * other way, turning raw JNI handles into managed peers before calling the interface method.
 * Dispose frees the class reference before the base class frees the instance.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Services.Interfaces {

	/// <summary>
	/// Binds this managed type to the Java interface name given here. DoNotGenerateAcw=true stops a
	/// Java callable wrapper class from being produced for this type, which only wraps Java objects
	/// handed to its constructor.
	/// </summary>
	[global::Android.Runtime.Register ("com/amap/api/services/interfaces/IRouteSearch", DoNotGenerateAcw=true)]
	internal class IRouteSearchInvoker : global::Java.Lang.Object, global::Com.Amap.Api.Services.Interfaces.IRouteSearch {

		/// <summary>
		/// Class reference of the interface itself, read from the shared _members table. Validate
		/// tests instances against it. It is not the same as class_ref, which holds the wrapped
		/// object's own concrete class.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}
		/// <summary>
		/// Global reference to the concrete Java class of the wrapped object, set in the
		/// constructor and deleted in Dispose. Every method ID lookup below uses it, so it must
		/// stay valid while methods are being called. IntPtr.Zero marks it as released.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Hands the runtime the shared static member table, so every instance resolves against the
		/// same Java type name.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the concrete class held in class_ref to the base class, rather than the
		/// interface class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Reports the managed type recorded in _members, which is IRouteSearchInvoker itself.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Returns the managed peer registered for the handle, or creates one. The transfer value
		/// says whether the caller's reference is handed to that peer or stays with the caller.
		/// </summary>
		public static Com.Amap.Api.Services.Interfaces.IRouteSearch GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<Com.Amap.Api.Services.Interfaces.IRouteSearch> (handle, transfer);
		}

		/// <summary>
		/// Called inside the base constructor's argument list, so it runs before the base class
		/// stores the handle. An object that is not an instance of the interface throws
		/// InvalidCastException, and no wrapper is built. The message names the object's actual
		/// Java class and the interface's dotted Java name.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.amap.api.services.interfaces.IRouteSearch"));
			// Returns the handle unchanged, so the result can go straight to the base constructor.
			return handle;
		}

		/// <summary>
		/// Releases the cached class reference first, then lets the base class release the object
		/// handle and finish disposal.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// Together, this check and the reset to IntPtr.Zero below make a repeated Dispose call
			// skip DeleteGlobalRef, so the same global reference is never deleted twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs before anything else. The base class then records the handle under the
		/// given ownership rule, so Handle can be used from the first line of the body.
		/// </summary>
		public IRouteSearchInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns the object's concrete class as a local reference, which is
			// only valid until the current native frame returns.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			// Promoting the class to a global reference lets later calls, on any thread, use it
			// for method lookups.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// Once the global reference exists the local one is not needed, and deleting it keeps
			// the JNI local reference table from filling up.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Static cache of the delegate through which Java reaches n_CalculateBusRoute. One
		/// delegate is shared by every instance, and it is filled on the first request.
		/// </summary>
		static Delegate cb_calculateBusRoute_Lcom_amap_api_services_route_RouteSearch_BusRouteQuery_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate once and returns the same object afterwards. The cast picks the
		/// delegate type that matches the n_ function (three handles in, one handle out), and
		/// JNINativeWrapper.CreateDelegate wraps it for use across the JNI boundary.
		/// </summary>
		static Delegate GetCalculateBusRoute_Lcom_amap_api_services_route_RouteSearch_BusRouteQuery_Handler ()
		{
			if (cb_calculateBusRoute_Lcom_amap_api_services_route_RouteSearch_BusRouteQuery_ == null)
				cb_calculateBusRoute_Lcom_amap_api_services_route_RouteSearch_BusRouteQuery_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CalculateBusRoute_Lcom_amap_api_services_route_RouteSearch_BusRouteQuery_);
			return cb_calculateBusRoute_Lcom_amap_api_services_route_RouteSearch_BusRouteQuery_;
		}

		/// <summary>
		/// Entry point for calls from Java: jnienv is the JNI environment, native__this the Java
		/// object and native_p0 the query. Both handles are looked up with DoNotTransfer because
		/// Java still owns those references. The managed result goes back to Java as a new local
		/// reference made by ToLocalJniHandle.
		/// </summary>
		static IntPtr n_CalculateBusRoute_Lcom_amap_api_services_route_RouteSearch_BusRouteQuery_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Interfaces.IRouteSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Interfaces.IRouteSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Services.Route.RouteSearch.BusRouteQuery p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch.BusRouteQuery> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CalculateBusRoute (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Same caching as the bus-route handler above, but for the asynchronous variant.
		/// </summary>
		static Delegate cb_calculateBusRouteAsyn_Lcom_amap_api_services_route_RouteSearch_BusRouteQuery_;
#pragma warning disable 0169
		/// <summary>
		/// The cast here picks a delegate type with no return value, which matches the void n_
		/// function below.
		/// </summary>
		static Delegate GetCalculateBusRouteAsyn_Lcom_amap_api_services_route_RouteSearch_BusRouteQuery_Handler ()
		{
			if (cb_calculateBusRouteAsyn_Lcom_amap_api_services_route_RouteSearch_BusRouteQuery_ == null)
				cb_calculateBusRouteAsyn_Lcom_amap_api_services_route_RouteSearch_BusRouteQuery_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_CalculateBusRouteAsyn_Lcom_amap_api_services_route_RouteSearch_BusRouteQuery_);
			return cb_calculateBusRouteAsyn_Lcom_amap_api_services_route_RouteSearch_BusRouteQuery_;
		}

		/// <summary>
		/// Forwards a Java call to the managed CalculateBusRouteAsyn. Nothing is returned to Java.
		/// </summary>
		static void n_CalculateBusRouteAsyn_Lcom_amap_api_services_route_RouteSearch_BusRouteQuery_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Interfaces.IRouteSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Interfaces.IRouteSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Services.Route.RouteSearch.BusRouteQuery p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch.BusRouteQuery> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CalculateBusRouteAsyn (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for this instance, where IntPtr.Zero means it has not been looked up
		/// yet. It is per instance because it is resolved against this object's class_ref.
		/// </summary>
		IntPtr id_calculateBusRoute_Lcom_amap_api_services_route_RouteSearch_BusRouteQuery_;
		/// <summary>
		/// Calls the Java method on the wrapped object and wraps the object it returns as a managed
		/// BusRouteResult.
		/// </summary>
		public unsafe global::Com.Amap.Api.Services.Route.BusRouteResult CalculateBusRoute (global::Com.Amap.Api.Services.Route.RouteSearch.BusRouteQuery p0)
		{
			// Reading the JNI signature: the method takes one argument of the nested class
			// RouteSearch$BusRouteQuery and returns BusRouteResult. Each L...; names an object
			// type, and $ separates a nested class from its outer class.
			if (id_calculateBusRoute_Lcom_amap_api_services_route_RouteSearch_BusRouteQuery_ == IntPtr.Zero)
				id_calculateBusRoute_Lcom_amap_api_services_route_RouteSearch_BusRouteQuery_ = JNIEnv.GetMethodID (class_ref, "calculateBusRoute", "(Lcom/amap/api/services/route/RouteSearch$BusRouteQuery;)Lcom/amap/api/services/route/BusRouteResult;");
			// One JValue slot per Java parameter. Because stackalloc puts it on the stack, it is
			// freed when the method returns and needs no cleanup.
			JValue* __args = stackalloc JValue [1];
			// A null query is passed as IntPtr.Zero, which Java receives as null. Otherwise the
			// peer's existing handle is passed, with no new reference created.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// TransferLocalRef hands the local reference returned by CallObjectMethod to the
			// resulting peer, which then takes charge of releasing it.
			global::Com.Amap.Api.Services.Route.BusRouteResult __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.BusRouteResult> (JNIEnv.CallObjectMethod  (Handle, id_calculateBusRoute_Lcom_amap_api_services_route_RouteSearch_BusRouteQuery_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Kept apart from the synchronous method's cache because the two Java methods have
		/// different names and signatures.
		/// </summary>
		IntPtr id_calculateBusRouteAsyn_Lcom_amap_api_services_route_RouteSearch_BusRouteQuery_;
		/// <summary>
		/// Invokes the asynchronous Java method. Control comes back as soon as that call returns,
		/// and no result is read back here.
		/// </summary>
		public unsafe void CalculateBusRouteAsyn (global::Com.Amap.Api.Services.Route.RouteSearch.BusRouteQuery p0)
		{
			// The trailing V in this signature marks a void Java return, which is why
			// CallVoidMethod is used below instead of CallObjectMethod.
			if (id_calculateBusRouteAsyn_Lcom_amap_api_services_route_RouteSearch_BusRouteQuery_ == IntPtr.Zero)
				id_calculateBusRouteAsyn_Lcom_amap_api_services_route_RouteSearch_BusRouteQuery_ = JNIEnv.GetMethodID (class_ref, "calculateBusRouteAsyn", "(Lcom/amap/api/services/route/RouteSearch$BusRouteQuery;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_calculateBusRouteAsyn_Lcom_amap_api_services_route_RouteSearch_BusRouteQuery_, __args);
		}

		/// <summary>
		/// Delegate cache for the drive-plan entry point. Like every cb_ field it is static, so one
		/// delegate serves all wrapped objects.
		/// </summary>
		static Delegate cb_calculateDrivePlan_Lcom_amap_api_services_route_RouteSearch_DrivePlanQuery_;
#pragma warning disable 0169
		/// <summary>
		/// Returns the cached delegate. On first call it creates it with the handle-returning
		/// delegate type, because a drive-plan query returns an object.
		/// </summary>
		static Delegate GetCalculateDrivePlan_Lcom_amap_api_services_route_RouteSearch_DrivePlanQuery_Handler ()
		{
			if (cb_calculateDrivePlan_Lcom_amap_api_services_route_RouteSearch_DrivePlanQuery_ == null)
				cb_calculateDrivePlan_Lcom_amap_api_services_route_RouteSearch_DrivePlanQuery_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CalculateDrivePlan_Lcom_amap_api_services_route_RouteSearch_DrivePlanQuery_);
			return cb_calculateDrivePlan_Lcom_amap_api_services_route_RouteSearch_DrivePlanQuery_;
		}

		/// <summary>
		/// Turns the Java receiver and DrivePlanQuery handles into managed peers, then returns the
		/// managed DriveRoutePlanResult to Java as a local handle.
		/// </summary>
		static IntPtr n_CalculateDrivePlan_Lcom_amap_api_services_route_RouteSearch_DrivePlanQuery_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Interfaces.IRouteSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Interfaces.IRouteSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Services.Route.RouteSearch.DrivePlanQuery p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch.DrivePlanQuery> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CalculateDrivePlan (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the asynchronous drive-plan entry point, filled lazily by the handler
		/// below.
		/// </summary>
		static Delegate cb_calculateDrivePlanAsyn_Lcom_amap_api_services_route_RouteSearch_DrivePlanQuery_;
#pragma warning disable 0169
		static Delegate GetCalculateDrivePlanAsyn_Lcom_amap_api_services_route_RouteSearch_DrivePlanQuery_Handler ()
		{
			if (cb_calculateDrivePlanAsyn_Lcom_amap_api_services_route_RouteSearch_DrivePlanQuery_ == null)
				cb_calculateDrivePlanAsyn_Lcom_amap_api_services_route_RouteSearch_DrivePlanQuery_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_CalculateDrivePlanAsyn_Lcom_amap_api_services_route_RouteSearch_DrivePlanQuery_);
			return cb_calculateDrivePlanAsyn_Lcom_amap_api_services_route_RouteSearch_DrivePlanQuery_;
		}

		/// <summary>
		/// Forwards to the managed CalculateDrivePlanAsyn. The query peer is only looked up and
		/// does not take ownership, so Java keeps its reference.
		/// </summary>
		static void n_CalculateDrivePlanAsyn_Lcom_amap_api_services_route_RouteSearch_DrivePlanQuery_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Interfaces.IRouteSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Interfaces.IRouteSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Services.Route.RouteSearch.DrivePlanQuery p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch.DrivePlanQuery> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CalculateDrivePlanAsyn (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID for calculateDrivePlan, looked up lazily on the first call.
		/// </summary>
		IntPtr id_calculateDrivePlan_Lcom_amap_api_services_route_RouteSearch_DrivePlanQuery_;
		/// <summary>
		/// Follows the same call path as CalculateBusRoute, for a drive-plan query that returns
		/// DriveRoutePlanResult.
		/// </summary>
		public unsafe global::Com.Amap.Api.Services.Route.DriveRoutePlanResult CalculateDrivePlan (global::Com.Amap.Api.Services.Route.RouteSearch.DrivePlanQuery p0)
		{
			// The signature takes one RouteSearch$DrivePlanQuery and returns one
			// DriveRoutePlanResult. If the name or signature does not match a method of the
			// concrete Java class, GetMethodID fails and no call is made.
			if (id_calculateDrivePlan_Lcom_amap_api_services_route_RouteSearch_DrivePlanQuery_ == IntPtr.Zero)
				id_calculateDrivePlan_Lcom_amap_api_services_route_RouteSearch_DrivePlanQuery_ = JNIEnv.GetMethodID (class_ref, "calculateDrivePlan", "(Lcom/amap/api/services/route/RouteSearch$DrivePlanQuery;)Lcom/amap/api/services/route/DriveRoutePlanResult;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// After this call the returned local reference belongs to the managed wrapper, so
			// callers must not delete it themselves.
			global::Com.Amap.Api.Services.Route.DriveRoutePlanResult __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.DriveRoutePlanResult> (JNIEnv.CallObjectMethod  (Handle, id_calculateDrivePlan_Lcom_amap_api_services_route_RouteSearch_DrivePlanQuery_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Per-instance method ID cache for calculateDrivePlanAsyn.
		/// </summary>
		IntPtr id_calculateDrivePlanAsyn_Lcom_amap_api_services_route_RouteSearch_DrivePlanQuery_;
		/// <summary>
		/// Starts the asynchronous drive-plan call. A null query is not rejected here; it is
		/// forwarded to Java as null.
		/// </summary>
		public unsafe void CalculateDrivePlanAsyn (global::Com.Amap.Api.Services.Route.RouteSearch.DrivePlanQuery p0)
		{
			if (id_calculateDrivePlanAsyn_Lcom_amap_api_services_route_RouteSearch_DrivePlanQuery_ == IntPtr.Zero)
				id_calculateDrivePlanAsyn_Lcom_amap_api_services_route_RouteSearch_DrivePlanQuery_ = JNIEnv.GetMethodID (class_ref, "calculateDrivePlanAsyn", "(Lcom/amap/api/services/route/RouteSearch$DrivePlanQuery;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_calculateDrivePlanAsyn_Lcom_amap_api_services_route_RouteSearch_DrivePlanQuery_, __args);
		}

		/// <summary>
		/// Delegate cache for the drive-route entry point, shared across instances.
		/// </summary>
		static Delegate cb_calculateDriveRoute_Lcom_amap_api_services_route_RouteSearch_DriveRouteQuery_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the handle-returning delegate on first use and reuses it after that.
		/// </summary>
		static Delegate GetCalculateDriveRoute_Lcom_amap_api_services_route_RouteSearch_DriveRouteQuery_Handler ()
		{
			if (cb_calculateDriveRoute_Lcom_amap_api_services_route_RouteSearch_DriveRouteQuery_ == null)
				cb_calculateDriveRoute_Lcom_amap_api_services_route_RouteSearch_DriveRouteQuery_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CalculateDriveRoute_Lcom_amap_api_services_route_RouteSearch_DriveRouteQuery_);
			return cb_calculateDriveRoute_Lcom_amap_api_services_route_RouteSearch_DriveRouteQuery_;
		}

		/// <summary>
		/// Bridge from Java for calculateDriveRoute: the receiver and query become managed peers,
		/// and the managed result becomes a local handle.
		/// </summary>
		static IntPtr n_CalculateDriveRoute_Lcom_amap_api_services_route_RouteSearch_DriveRouteQuery_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Interfaces.IRouteSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Interfaces.IRouteSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Services.Route.RouteSearch.DriveRouteQuery p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch.DriveRouteQuery> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CalculateDriveRoute (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the asynchronous drive-route entry point.
		/// </summary>
		static Delegate cb_calculateDriveRouteAsyn_Lcom_amap_api_services_route_RouteSearch_DriveRouteQuery_;
#pragma warning disable 0169
		static Delegate GetCalculateDriveRouteAsyn_Lcom_amap_api_services_route_RouteSearch_DriveRouteQuery_Handler ()
		{
			if (cb_calculateDriveRouteAsyn_Lcom_amap_api_services_route_RouteSearch_DriveRouteQuery_ == null)
				cb_calculateDriveRouteAsyn_Lcom_amap_api_services_route_RouteSearch_DriveRouteQuery_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_CalculateDriveRouteAsyn_Lcom_amap_api_services_route_RouteSearch_DriveRouteQuery_);
			return cb_calculateDriveRouteAsyn_Lcom_amap_api_services_route_RouteSearch_DriveRouteQuery_;
		}

		/// <summary>
		/// Forwards to the managed CalculateDriveRouteAsyn and returns nothing to Java.
		/// </summary>
		static void n_CalculateDriveRouteAsyn_Lcom_amap_api_services_route_RouteSearch_DriveRouteQuery_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Interfaces.IRouteSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Interfaces.IRouteSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Services.Route.RouteSearch.DriveRouteQuery p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch.DriveRouteQuery> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CalculateDriveRouteAsyn (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for calculateDriveRoute. It is separate from calculateDrivePlan's
		/// because the name and signature differ.
		/// </summary>
		IntPtr id_calculateDriveRoute_Lcom_amap_api_services_route_RouteSearch_DriveRouteQuery_;
		/// <summary>
		/// Synchronous drive-route call. CallObjectMethod blocks the calling thread until the Java
		/// method returns.
		/// </summary>
		public unsafe global::Com.Amap.Api.Services.Route.DriveRouteResult CalculateDriveRoute (global::Com.Amap.Api.Services.Route.RouteSearch.DriveRouteQuery p0)
		{
			if (id_calculateDriveRoute_Lcom_amap_api_services_route_RouteSearch_DriveRouteQuery_ == IntPtr.Zero)
				id_calculateDriveRoute_Lcom_amap_api_services_route_RouteSearch_DriveRouteQuery_ = JNIEnv.GetMethodID (class_ref, "calculateDriveRoute", "(Lcom/amap/api/services/route/RouteSearch$DriveRouteQuery;)Lcom/amap/api/services/route/DriveRouteResult;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The result's local reference is handed to the DriveRouteResult peer through
			// TransferLocalRef.
			global::Com.Amap.Api.Services.Route.DriveRouteResult __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.DriveRouteResult> (JNIEnv.CallObjectMethod  (Handle, id_calculateDriveRoute_Lcom_amap_api_services_route_RouteSearch_DriveRouteQuery_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Method ID cache for the asynchronous drive-route method.
		/// </summary>
		IntPtr id_calculateDriveRouteAsyn_Lcom_amap_api_services_route_RouteSearch_DriveRouteQuery_;
		/// <summary>
		/// Asynchronous drive-route call through CallVoidMethod; the query handle is passed as-is,
		/// or as zero when null.
		/// </summary>
		public unsafe void CalculateDriveRouteAsyn (global::Com.Amap.Api.Services.Route.RouteSearch.DriveRouteQuery p0)
		{
			if (id_calculateDriveRouteAsyn_Lcom_amap_api_services_route_RouteSearch_DriveRouteQuery_ == IntPtr.Zero)
				id_calculateDriveRouteAsyn_Lcom_amap_api_services_route_RouteSearch_DriveRouteQuery_ = JNIEnv.GetMethodID (class_ref, "calculateDriveRouteAsyn", "(Lcom/amap/api/services/route/RouteSearch$DriveRouteQuery;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_calculateDriveRouteAsyn_Lcom_amap_api_services_route_RouteSearch_DriveRouteQuery_, __args);
		}

		/// <summary>
		/// Delegate cache for the ride-route entry point.
		/// </summary>
		static Delegate cb_calculateRideRoute_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the handle-returning delegate once, because calculateRideRoute returns an
		/// object.
		/// </summary>
		static Delegate GetCalculateRideRoute_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_Handler ()
		{
			if (cb_calculateRideRoute_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_ == null)
				cb_calculateRideRoute_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CalculateRideRoute_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_);
			return cb_calculateRideRoute_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_;
		}

		/// <summary>
		/// Bridge from Java for calculateRideRoute: looks up both peers without taking ownership
		/// and returns the managed RideRouteResult as a local handle.
		/// </summary>
		static IntPtr n_CalculateRideRoute_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Interfaces.IRouteSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Interfaces.IRouteSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Services.Route.RouteSearch.RideRouteQuery p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch.RideRouteQuery> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CalculateRideRoute (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the asynchronous ride-route entry point.
		/// </summary>
		static Delegate cb_calculateRideRouteAsyn_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_;
#pragma warning disable 0169
		static Delegate GetCalculateRideRouteAsyn_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_Handler ()
		{
			if (cb_calculateRideRouteAsyn_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_ == null)
				cb_calculateRideRouteAsyn_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_CalculateRideRouteAsyn_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_);
			return cb_calculateRideRouteAsyn_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_;
		}

		/// <summary>
		/// Forwards to the managed CalculateRideRouteAsyn, with no return value for Java.
		/// </summary>
		static void n_CalculateRideRouteAsyn_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Interfaces.IRouteSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Interfaces.IRouteSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Services.Route.RouteSearch.RideRouteQuery p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch.RideRouteQuery> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CalculateRideRouteAsyn (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID for calculateRideRoute, resolved against class_ref on the first
		/// call.
		/// </summary>
		IntPtr id_calculateRideRoute_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_;
		/// <summary>
		/// Ride variant of the same call path, returning RideRouteResult.
		/// </summary>
		public unsafe global::Com.Amap.Api.Services.Route.RideRouteResult CalculateRideRoute (global::Com.Amap.Api.Services.Route.RouteSearch.RideRouteQuery p0)
		{
			if (id_calculateRideRoute_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_ == IntPtr.Zero)
				id_calculateRideRoute_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_ = JNIEnv.GetMethodID (class_ref, "calculateRideRoute", "(Lcom/amap/api/services/route/RouteSearch$RideRouteQuery;)Lcom/amap/api/services/route/RideRouteResult;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			global::Com.Amap.Api.Services.Route.RideRouteResult __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RideRouteResult> (JNIEnv.CallObjectMethod  (Handle, id_calculateRideRoute_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Method ID cache for calculateRideRouteAsyn.
		/// </summary>
		IntPtr id_calculateRideRouteAsyn_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_;
		/// <summary>
		/// Asynchronous ride-route call through CallVoidMethod.
		/// </summary>
		public unsafe void CalculateRideRouteAsyn (global::Com.Amap.Api.Services.Route.RouteSearch.RideRouteQuery p0)
		{
			if (id_calculateRideRouteAsyn_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_ == IntPtr.Zero)
				id_calculateRideRouteAsyn_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_ = JNIEnv.GetMethodID (class_ref, "calculateRideRouteAsyn", "(Lcom/amap/api/services/route/RouteSearch$RideRouteQuery;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_calculateRideRouteAsyn_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_, __args);
		}

		/// <summary>
		/// Delegate cache for the truck-route entry point.
		/// </summary>
		static Delegate cb_calculateTruckRoute_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_;
#pragma warning disable 0169
		static Delegate GetCalculateTruckRoute_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_Handler ()
		{
			if (cb_calculateTruckRoute_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_ == null)
				cb_calculateTruckRoute_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CalculateTruckRoute_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_);
			return cb_calculateTruckRoute_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_;
		}

		/// <summary>
		/// Bridge from Java for calculateTruckRoute; returns the managed TruckRouteRestult to Java
		/// as a local handle.
		/// </summary>
		static IntPtr n_CalculateTruckRoute_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Interfaces.IRouteSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Interfaces.IRouteSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Services.Route.RouteSearch.TruckRouteQuery p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch.TruckRouteQuery> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CalculateTruckRoute (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the asynchronous truck-route entry point.
		/// </summary>
		static Delegate cb_calculateTruckRouteAsyn_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_;
#pragma warning disable 0169
		static Delegate GetCalculateTruckRouteAsyn_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_Handler ()
		{
			if (cb_calculateTruckRouteAsyn_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_ == null)
				cb_calculateTruckRouteAsyn_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_CalculateTruckRouteAsyn_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_);
			return cb_calculateTruckRouteAsyn_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_;
		}

		/// <summary>
		/// Forwards to the managed CalculateTruckRouteAsyn.
		/// </summary>
		static void n_CalculateTruckRouteAsyn_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Interfaces.IRouteSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Interfaces.IRouteSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Services.Route.RouteSearch.TruckRouteQuery p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch.TruckRouteQuery> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CalculateTruckRouteAsyn (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID for calculateTruckRoute.
		/// </summary>
		IntPtr id_calculateTruckRoute_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_;
		/// <summary>
		/// Truck variant of the call path. The managed return type and the type named in the JNI
		/// signature are both TruckRouteRestult.
		/// </summary>
		public unsafe global::Com.Amap.Api.Services.Route.TruckRouteRestult CalculateTruckRoute (global::Com.Amap.Api.Services.Route.RouteSearch.TruckRouteQuery p0)
		{
			if (id_calculateTruckRoute_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_ == IntPtr.Zero)
				id_calculateTruckRoute_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_ = JNIEnv.GetMethodID (class_ref, "calculateTruckRoute", "(Lcom/amap/api/services/route/RouteSearch$TruckRouteQuery;)Lcom/amap/api/services/route/TruckRouteRestult;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			global::Com.Amap.Api.Services.Route.TruckRouteRestult __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.TruckRouteRestult> (JNIEnv.CallObjectMethod  (Handle, id_calculateTruckRoute_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Method ID cache for calculateTruckRouteAsyn.
		/// </summary>
		IntPtr id_calculateTruckRouteAsyn_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_;
		/// <summary>
		/// Asynchronous truck-route call through CallVoidMethod.
		/// </summary>
		public unsafe void CalculateTruckRouteAsyn (global::Com.Amap.Api.Services.Route.RouteSearch.TruckRouteQuery p0)
		{
			if (id_calculateTruckRouteAsyn_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_ == IntPtr.Zero)
				id_calculateTruckRouteAsyn_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_ = JNIEnv.GetMethodID (class_ref, "calculateTruckRouteAsyn", "(Lcom/amap/api/services/route/RouteSearch$TruckRouteQuery;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_calculateTruckRouteAsyn_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_, __args);
		}

		/// <summary>
		/// Delegate cache for the walk-route entry point.
		/// </summary>
		static Delegate cb_calculateWalkRoute_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_;
#pragma warning disable 0169
		static Delegate GetCalculateWalkRoute_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_Handler ()
		{
			if (cb_calculateWalkRoute_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_ == null)
				cb_calculateWalkRoute_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CalculateWalkRoute_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_);
			return cb_calculateWalkRoute_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_;
		}

		/// <summary>
		/// Bridge from Java for calculateWalkRoute; returns the managed WalkRouteResult to Java as
		/// a local handle.
		/// </summary>
		static IntPtr n_CalculateWalkRoute_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Interfaces.IRouteSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Interfaces.IRouteSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Services.Route.RouteSearch.WalkRouteQuery p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch.WalkRouteQuery> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CalculateWalkRoute (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the asynchronous walk-route entry point.
		/// </summary>
		static Delegate cb_calculateWalkRouteAsyn_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_;
#pragma warning disable 0169
		static Delegate GetCalculateWalkRouteAsyn_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_Handler ()
		{
			if (cb_calculateWalkRouteAsyn_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_ == null)
				cb_calculateWalkRouteAsyn_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_CalculateWalkRouteAsyn_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_);
			return cb_calculateWalkRouteAsyn_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_;
		}

		/// <summary>
		/// Forwards to the managed CalculateWalkRouteAsyn.
		/// </summary>
		static void n_CalculateWalkRouteAsyn_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Interfaces.IRouteSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Interfaces.IRouteSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Services.Route.RouteSearch.WalkRouteQuery p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch.WalkRouteQuery> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CalculateWalkRouteAsyn (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID for calculateWalkRoute.
		/// </summary>
		IntPtr id_calculateWalkRoute_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_;
		/// <summary>
		/// Walk variant of the call path, returning WalkRouteResult.
		/// </summary>
		public unsafe global::Com.Amap.Api.Services.Route.WalkRouteResult CalculateWalkRoute (global::Com.Amap.Api.Services.Route.RouteSearch.WalkRouteQuery p0)
		{
			if (id_calculateWalkRoute_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_ == IntPtr.Zero)
				id_calculateWalkRoute_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_ = JNIEnv.GetMethodID (class_ref, "calculateWalkRoute", "(Lcom/amap/api/services/route/RouteSearch$WalkRouteQuery;)Lcom/amap/api/services/route/WalkRouteResult;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			global::Com.Amap.Api.Services.Route.WalkRouteResult __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.WalkRouteResult> (JNIEnv.CallObjectMethod  (Handle, id_calculateWalkRoute_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Method ID cache for calculateWalkRouteAsyn.
		/// </summary>
		IntPtr id_calculateWalkRouteAsyn_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_;
		/// <summary>
		/// Asynchronous walk-route call through CallVoidMethod.
		/// </summary>
		public unsafe void CalculateWalkRouteAsyn (global::Com.Amap.Api.Services.Route.RouteSearch.WalkRouteQuery p0)
		{
			if (id_calculateWalkRouteAsyn_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_ == IntPtr.Zero)
				id_calculateWalkRouteAsyn_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_ = JNIEnv.GetMethodID (class_ref, "calculateWalkRouteAsyn", "(Lcom/amap/api/services/route/RouteSearch$WalkRouteQuery;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_calculateWalkRouteAsyn_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_, __args);
		}

		/// <summary>
		/// Delegate cache for the route-plan listener setter entry point.
		/// </summary>
		static Delegate cb_setOnRoutePlanSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRoutePlanSearchListener_;
#pragma warning disable 0169
		/// <summary>
		/// Uses the void delegate type because setting a listener returns nothing to Java.
		/// </summary>
		static Delegate GetSetOnRoutePlanSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRoutePlanSearchListener_Handler ()
		{
			if (cb_setOnRoutePlanSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRoutePlanSearchListener_ == null)
				cb_setOnRoutePlanSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRoutePlanSearchListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnRoutePlanSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRoutePlanSearchListener_);
			return cb_setOnRoutePlanSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRoutePlanSearchListener_;
		}

		/// <summary>
		/// Bridge from Java: wraps the listener handle as a managed IOnRoutePlanSearchListener peer
		/// and passes it to the managed setter.
		/// </summary>
		static void n_SetOnRoutePlanSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRoutePlanSearchListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Interfaces.IRouteSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Interfaces.IRouteSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Services.Route.RouteSearch.IOnRoutePlanSearchListener p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch.IOnRoutePlanSearchListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnRoutePlanSearchListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID for setOnRoutePlanSearchListener.
		/// </summary>
		IntPtr id_setOnRoutePlanSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRoutePlanSearchListener_;
		/// <summary>
		/// Passes the listener's Java handle to setOnRoutePlanSearchListener. A null listener is
		/// sent to Java as null.
		/// </summary>
		public unsafe void SetOnRoutePlanSearchListener (global::Com.Amap.Api.Services.Route.RouteSearch.IOnRoutePlanSearchListener p0)
		{
			if (id_setOnRoutePlanSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRoutePlanSearchListener_ == IntPtr.Zero)
				id_setOnRoutePlanSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRoutePlanSearchListener_ = JNIEnv.GetMethodID (class_ref, "setOnRoutePlanSearchListener", "(Lcom/amap/api/services/route/RouteSearch$OnRoutePlanSearchListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_setOnRoutePlanSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRoutePlanSearchListener_, __args);
		}

		/// <summary>
		/// Delegate cache for the truck listener setter entry point.
		/// </summary>
		static Delegate cb_setOnTruckRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnTruckRouteSearchListener_;
#pragma warning disable 0169
		static Delegate GetSetOnTruckRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnTruckRouteSearchListener_Handler ()
		{
			if (cb_setOnTruckRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnTruckRouteSearchListener_ == null)
				cb_setOnTruckRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnTruckRouteSearchListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnTruckRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnTruckRouteSearchListener_);
			return cb_setOnTruckRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnTruckRouteSearchListener_;
		}

		/// <summary>
		/// Bridge from Java: wraps the handle as an IOnTruckRouteSearchListener peer and hands it
		/// to the managed setter.
		/// </summary>
		static void n_SetOnTruckRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnTruckRouteSearchListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Interfaces.IRouteSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Interfaces.IRouteSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Services.Route.RouteSearch.IOnTruckRouteSearchListener p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch.IOnTruckRouteSearchListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnTruckRouteSearchListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID for setOnTruckRouteSearchListener.
		/// </summary>
		IntPtr id_setOnTruckRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnTruckRouteSearchListener_;
		/// <summary>
		/// Passes the truck listener's handle to Java, or zero when the listener is null.
		/// </summary>
		public unsafe void SetOnTruckRouteSearchListener (global::Com.Amap.Api.Services.Route.RouteSearch.IOnTruckRouteSearchListener p0)
		{
			if (id_setOnTruckRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnTruckRouteSearchListener_ == IntPtr.Zero)
				id_setOnTruckRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnTruckRouteSearchListener_ = JNIEnv.GetMethodID (class_ref, "setOnTruckRouteSearchListener", "(Lcom/amap/api/services/route/RouteSearch$OnTruckRouteSearchListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_setOnTruckRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnTruckRouteSearchListener_, __args);
		}

		/// <summary>
		/// Delegate cache for the route listener setter entry point.
		/// </summary>
		static Delegate cb_setRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRouteSearchListener_;
#pragma warning disable 0169
		static Delegate GetSetRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRouteSearchListener_Handler ()
		{
			if (cb_setRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRouteSearchListener_ == null)
				cb_setRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRouteSearchListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRouteSearchListener_);
			return cb_setRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRouteSearchListener_;
		}

		/// <summary>
		/// Bridge from Java: wraps the handle as an IOnRouteSearchListener peer and hands it to the
		/// managed setter.
		/// </summary>
		static void n_SetRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRouteSearchListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Interfaces.IRouteSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Interfaces.IRouteSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListener p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetRouteSearchListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID for setRouteSearchListener.
		/// </summary>
		IntPtr id_setRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRouteSearchListener_;
		/// <summary>
		/// This Java method is named setRouteSearchListener, without the On used by the other two
		/// setters, and the string given to GetMethodID must match it exactly.
		/// </summary>
		public unsafe void SetRouteSearchListener (global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListener p0)
		{
			if (id_setRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRouteSearchListener_ == IntPtr.Zero)
				id_setRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRouteSearchListener_ = JNIEnv.GetMethodID (class_ref, "setRouteSearchListener", "(Lcom/amap/api/services/route/RouteSearch$OnRouteSearchListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_setRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRouteSearchListener_, __args);
		}

		/// <summary>
		/// Static table holding the Java type name and the managed type, created once for this
		/// class. java_class_ref, JniPeerMembers and ThresholdType all read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/interfaces/IRouteSearch", typeof (IRouteSearchInvoker));
	}
}
