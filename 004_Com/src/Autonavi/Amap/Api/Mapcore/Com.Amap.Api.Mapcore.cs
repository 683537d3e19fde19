/*
 * Wraps a Java object that implements the map-state interface, so managed code can read and set
 * its camera degree, map angle and zoom, read or set its geo-centre, convert screen coordinates,
 * and call recalculate and recycle through JNI. The constructor first checks that the handle is an
 * instance of the interface. It then keeps a global reference to the object's concrete Java class,
 * and every property or method looks up its JNI method ID against that class on first use and
 * caches it in an instance field. The static n_* callbacks work in the other direction: each turns
 * a Java `this` handle into the managed object and forwards to the matching member, with its
 * delegate built lazily and cached in a static field. Dispose releases the class reference before
 * the base disposal runs.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Autonavi.Amap.Api.Mapcore
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.amap.api.mapcore']/interface[@name='IGLMapState']"
	[global::Android.Runtime.Register ("com/autonavi/amap/api/mapcore/IGLMapState", DoNotGenerateAcw=true)]
	internal class IGLMapStateInvoker : global::Java.Lang.Object, global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState {

		/// <summary>
		/// Global reference to the runtime class of the wrapped Java object. It is the class every
		/// GetMethodID call searches, so overridden methods on the concrete class are found. It is
		/// set to zero by Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// The class registered in _members, which is the interface itself rather than the
		/// instance's concrete class. Validate tests instances against it.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the concrete class held in class_ref, not the interface class behind
		/// java_class_ref.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Resolves a raw handle to its managed peer; transfer tells the runtime who owns the
		/// incoming reference and whether it must be released.
		/// </summary>
		public static new IGLMapState GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IGLMapState> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor call, so a handle of the wrong Java type is rejected
		/// before any peer state exists. The InvalidCastException message names the instance's
		/// actual Java class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
				            global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.autonavi.amap.api.mapcore.IGLMapState"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference at most once; zeroing the field makes a second
		/// Dispose skip the deletion. The base class disposes the object handle afterwards.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate(handle) is evaluated before the base constructor, so Handle is already a
		/// checked instance when the class lookup below runs.
		/// </summary>
		public IGLMapStateInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is valid only during the current JNI
			// call frame. It is promoted to a global reference for the wrapper's lifetime, and the
			// local one is deleted so it does not take up a local-reference slot.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Static cache for the delegate registered with the Java side for getCameraDegree. Keeping
		/// it in a static field keeps the delegate reachable, so it is not collected while native
		/// code may call it.
		/// </summary>
		static Delegate cb_getCameraDegree;
#pragma warning disable 0169
		/// <summary>
		/// Builds the wrapped delegate on the first request and returns the cached one after that.
		/// Each Get…Handler below follows the same pattern for its own callback.
		/// </summary>
		static Delegate GetGetCameraDegreeHandler ()
		{
			if (cb_getCameraDegree == null)
				cb_getCameraDegree = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_GetCameraDegree);
			return cb_getCameraDegree;
		}

		/// <summary>
		/// Entry point when Java calls getCameraDegree on a managed implementation. DoNotTransfer
		/// is used because the `this` handle belongs to the caller's frame and must not be released
		/// here.
		/// </summary>
		static float n_GetCameraDegree (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CameraDegree;
		}

		static Delegate cb_setCameraDegree_F;
		static Delegate GetSetCameraDegree_FHandler ()
		{
			if (cb_setCameraDegree_F == null)
				cb_setCameraDegree_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_SetCameraDegree_F);
			return cb_setCameraDegree_F;
		}

		/// <summary>
		/// Forwards a Java setCameraDegree call to the managed setter, passing the float argument
		/// through unchanged.
		/// </summary>
		static void n_SetCameraDegree_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CameraDegree = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method IDs, where zero means not yet looked up. Each is filled on first
		/// access and reused, so every later call skips the lookup by name and signature.
		/// </summary>
		IntPtr id_getCameraDegree;
		IntPtr id_setCameraDegree_F;
		public unsafe float CameraDegree {
			get {
				if (id_getCameraDegree == IntPtr.Zero)
					id_getCameraDegree = JNIEnv.GetMethodID (class_ref, "getCameraDegree", "()F");
				// Invokes the Java getter on the wrapped object and returns its float directly;
				// there is no managed caching of the value itself.
				return JNIEnv.CallFloatMethod (Handle, id_getCameraDegree);
			}
			set {
				if (id_setCameraDegree_F == IntPtr.Zero)
					id_setCameraDegree_F = JNIEnv.GetMethodID (class_ref, "setCameraDegree", "(F)V");
				// A single stack-allocated JValue carries the float argument. It lives only for
				// this call, which is why the setter is marked unsafe.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setCameraDegree_F, __args);
			}
		}

		static Delegate cb_getMapAngle;
#pragma warning disable 0169
		static Delegate GetGetMapAngleHandler ()
		{
			if (cb_getMapAngle == null)
				cb_getMapAngle = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_GetMapAngle);
			return cb_getMapAngle;
		}

		/// <summary>
		/// Same forwarding shape as n_GetCameraDegree, but for the map angle.
		/// </summary>
		static float n_GetMapAngle (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MapAngle;
		}

		static Delegate cb_setMapAngle_F;
		static Delegate GetSetMapAngle_FHandler ()
		{
			if (cb_setMapAngle_F == null)
				cb_setMapAngle_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_SetMapAngle_F);
			return cb_setMapAngle_F;
		}

		static void n_SetMapAngle_F (IntPtr jnienv, IntPtr native__this, float p0)
                        {
			global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.MapAngle = p0;
		}
#pragma warning restore 0169

		IntPtr id_getMapAngle;
		IntPtr id_setMapAngle_F;
		/// <summary>
		/// Same lazy-ID and call pattern as CameraDegree, bound to getMapAngle and setMapAngle.
		/// </summary>
		public unsafe float MapAngle {
			get {
				if (id_getMapAngle == IntPtr.Zero)
					id_getMapAngle = JNIEnv.GetMethodID (class_ref, "getMapAngle", "()F");
				return JNIEnv.CallFloatMethod (Handle, id_getMapAngle);
			}
			set {
				if (id_setMapAngle_F == IntPtr.Zero)
					id_setMapAngle_F = JNIEnv.GetMethodID (class_ref, "setMapAngle", "(F)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setMapAngle_F, __args);
			}
		}

		static Delegate cb_getMapGeoCenter;
#pragma warning disable 0169
		static Delegate GetGetMapGeoCenterHandler ()
		{
			if (cb_getMapGeoCenter == null)
				cb_getMapGeoCenter = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMapGeoCenter);
			return cb_getMapGeoCenter;
		}

		/// <summary>
		/// The managed Point is handed back to Java as a new local reference, which Java receives
		/// as the method's return value.
		/// </summary>
		static IntPtr n_GetMapGeoCenter (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.MapGeoCenter);
		}
#pragma warning restore 0169

		IntPtr id_getMapGeoCenter;
		/// <summary>
		/// Read-only: the interface exposes only a getter returning a Point here. Setting the
		/// centre goes through SetMapGeoCenter(int, int).
		/// </summary>
		public unsafe global::Android.Graphics.Point MapGeoCenter {
			get {
				if (id_getMapGeoCenter == IntPtr.Zero)
					id_getMapGeoCenter = JNIEnv.GetMethodID (class_ref, "getMapGeoCenter", "()Landroid/graphics/Point;");
				// TransferLocalRef gives the returned wrapper ownership of the local reference
				// from CallObjectMethod, so it is released by the wrapper and not leaked in the
				// JNI frame.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (JNIEnv.CallObjectMethod (Handle, id_getMapGeoCenter), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getMapZoomer;
#pragma warning disable 0169
		static Delegate GetGetMapZoomerHandler ()
		{
			if (cb_getMapZoomer == null)
				cb_getMapZoomer = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_GetMapZoomer);
			return cb_getMapZoomer;
		}

		static float n_GetMapZoomer (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MapZoomer;
		}

		static Delegate cb_setMapZoomer_F;
		static Delegate GetSetMapZoomer_FHandler ()
		{
			if (cb_setMapZoomer_F == null)
				cb_setMapZoomer_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_SetMapZoomer_F);
			return cb_setMapZoomer_F;
		}

		static void n_SetMapZoomer_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.MapZoomer = p0;
		}
#pragma warning restore 0169

		IntPtr id_getMapZoomer;
		IntPtr id_setMapZoomer_F;
		/// <summary>
		/// Same lazy-ID and call pattern as CameraDegree, bound to getMapZoomer and setMapZoomer.
		/// </summary>
		public unsafe float MapZoomer {
			get {
				if (id_getMapZoomer == IntPtr.Zero)
					id_getMapZoomer = JNIEnv.GetMethodID (class_ref, "getMapZoomer", "()F");
				return JNIEnv.CallFloatMethod (Handle, id_getMapZoomer);
			}
			set {
				if (id_setMapZoomer_F == IntPtr.Zero)
					id_setMapZoomer_F = JNIEnv.GetMethodID (class_ref, "setMapZoomer", "(F)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setMapZoomer_F, __args);
			}
		}

		static Delegate cb_getMapGeoCenter_Lcom_autonavi_amap_mapcore_IPoint_;
#pragma warning disable 0169
		static Delegate GetGetMapGeoCenter_Lcom_autonavi_amap_mapcore_IPoint_Handler ()
		{
			if (cb_getMapGeoCenter_Lcom_autonavi_amap_mapcore_IPoint_ == null)
				cb_getMapGeoCenter_Lcom_autonavi_amap_mapcore_IPoint_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_GetMapGeoCenter_Lcom_autonavi_amap_mapcore_IPoint_);
			return cb_getMapGeoCenter_Lcom_autonavi_amap_mapcore_IPoint_;
		}

		/// <summary>
		/// Wraps the incoming point handle without taking ownership, then calls the managed
		/// overload that takes an IPoint argument.
		/// </summary>
		static void n_GetMapGeoCenter_Lcom_autonavi_amap_mapcore_IPoint_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Autonavi.Amap.Mapcore.IPoint p0 = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.IPoint> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetMapGeoCenter (p0);
		}
#pragma warning restore 0169

		IntPtr id_getMapGeoCenter_Lcom_autonavi_amap_mapcore_IPoint_;
		/// <summary>
		/// Overload distinct from the MapGeoCenter property: it has its own signature
		/// "(Lcom/autonavi/amap/mapcore/IPoint;)V" and its own cached method ID.
		/// </summary>
		public unsafe void GetMapGeoCenter (global::Com.Autonavi.Amap.Mapcore.IPoint p0)
                {
			if (id_getMapGeoCenter_Lcom_autonavi_amap_mapcore_IPoint_ == IntPtr.Zero)
				id_getMapGeoCenter_Lcom_autonavi_amap_mapcore_IPoint_ = JNIEnv.GetMethodID (class_ref, "getMapGeoCenter", "(Lcom/autonavi/amap/mapcore/IPoint;)V");
			JValue* __args = stackalloc JValue [1];
			// A null p0 is sent as a zero handle, which reaches Java as null.
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_getMapGeoCenter_Lcom_autonavi_amap_mapcore_IPoint_, __args);
		}

		static Delegate cb_recalculate;
#pragma warning disable 0169
		static Delegate GetRecalculateHandler ()
		{
			if (cb_recalculate == null)
				cb_recalculate = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Recalculate);
			return cb_recalculate;
		}

		/// <summary>
		/// Forwards a Java recalculate call with no arguments to the managed Recalculate.
		/// </summary>
		static void n_Recalculate (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Recalculate ();
		}
#pragma warning restore 0169

		IntPtr id_recalculate;
		/// <summary>
		/// Calls recalculate with no argument array, since the signature "()V" takes none.
		/// </summary>
		public unsafe void Recalculate ()
		{
			if (id_recalculate == IntPtr.Zero)
				id_recalculate = JNIEnv.GetMethodID (class_ref, "recalculate", "()V");
			JNIEnv.CallVoidMethod (Handle, id_recalculate);
		}

		static Delegate cb_recycle;
#pragma warning disable 0169
		static Delegate GetRecycleHandler ()
		{
			if (cb_recycle == null)
				cb_recycle = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Recycle);
			return cb_recycle;
		}

		/// <summary>
		/// Forwards a Java recycle call to the managed Recycle.
		/// </summary>
		static void n_Recycle (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Recycle ();
		}
#pragma warning restore 0169

		IntPtr id_recycle;
		/// <summary>
		/// Calls recycle on the Java object; the managed wrapper and class_ref are left in place,
		/// and Dispose remains a separate step.
		/// </summary>
		public unsafe void Recycle ()
		{
			if (id_recycle == IntPtr.Zero)
				id_recycle = JNIEnv.GetMethodID (class_ref, "recycle", "()V");
			JNIEnv.CallVoidMethod (Handle, id_recycle);
		}

		static Delegate cb_screenToP20Point_IILandroid_graphics_Point_;
#pragma warning disable 0169
		static Delegate GetScreenToP20Point_IILandroid_graphics_Point_Handler ()
		{
			if (cb_screenToP20Point_IILandroid_graphics_Point_ == null)
				cb_screenToP20Point_IILandroid_graphics_Point_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIL_V) n_ScreenToP20Point_IILandroid_graphics_Point_);
			return cb_screenToP20Point_IILandroid_graphics_Point_;
		}

		/// <summary>
		/// Unpacks two ints and a Point handle, in Java parameter order, and forwards them to the
		/// managed ScreenToP20Point.
		/// </summary>
		static void n_ScreenToP20Point_IILandroid_graphics_Point_ (IntPtr jnienv, IntPtr native__this, int p0, int p1, IntPtr native_p2)
		{
			global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Point p2 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.ScreenToP20Point (p0, p1, p2);
		}
#pragma warning restore 0169

		IntPtr id_screenToP20Point_IILandroid_graphics_Point_;
		public unsafe void ScreenToP20Point (int p0, int p1, global::Android.Graphics.Point p2)
                {
			if (id_screenToP20Point_IILandroid_graphics_Point_ == IntPtr.Zero)
				id_screenToP20Point_IILandroid_graphics_Point_ = JNIEnv.GetMethodID (class_ref, "screenToP20Point", "(IILandroid/graphics/Point;)V");
			// Three JValues filled in the order of the signature "(IILandroid/graphics/Point;)":
			// the two ints first, then the point handle, or zero when p2 is null.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			JNIEnv.CallVoidMethod (Handle, id_screenToP20Point_IILandroid_graphics_Point_, __args);
		}

		static Delegate cb_setMapGeoCenter_II;
#pragma warning disable 0169
		static Delegate GetSetMapGeoCenter_IIHandler ()
		{
			if (cb_setMapGeoCenter_II == null)
				cb_setMapGeoCenter_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_V) n_SetMapGeoCenter_II);
			return cb_setMapGeoCenter_II;
		}

		/// <summary>
		/// Forwards the two int coordinates from Java to the managed SetMapGeoCenter.
		/// </summary>
		static void n_SetMapGeoCenter_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
                        {
			global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMapGeoCenter (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_setMapGeoCenter_II;
		public unsafe void SetMapGeoCenter (int p0, int p1)
                {
			if (id_setMapGeoCenter_II == IntPtr.Zero)
				id_setMapGeoCenter_II = JNIEnv.GetMethodID (class_ref, "setMapGeoCenter", "(II)V");
			// Two JValues carry the ints in the order given by the signature "(II)V"; swapping
			// them would swap the coordinates on the Java side.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (Handle, id_setMapGeoCenter_II, __args);
		}

		/// <summary>
		/// Binds the Java interface name to this type. java_class_ref, ThresholdType and
		/// JniPeerMembers are all read from this single static instance.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/autonavi/amap/api/mapcore/IGLMapState", typeof (IGLMapStateInvoker));
	}
}
