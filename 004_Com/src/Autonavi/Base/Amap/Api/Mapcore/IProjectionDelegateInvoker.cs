/*
 * Wraps a Java object implementing the projection-delegate interface so managed code can call it,
 * and lets Java call back into a managed implementation of the same interface. Each managed
 * property or method looks up its JNI method ID once per instance on the object's own Java class,
 * packs its arguments into JValue slots and turns the returned reference into a managed wrapper.
 * The static n_ methods run in the other direction: they resolve the managed peer behind a Java
 * handle, call the member through IProjection and hand the result back as a JNI reference. The
 * Get…Handler methods create each of those callbacks as a delegate once and keep it in a static
 * field. The constructor holds a global reference to the object's class, which every method-ID
 * lookup uses and which Dispose releases.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Autonavi.Base.Amap.Api.Mapcore {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore']/interface[@name='IProjectionDelegate']"
	[Register ("com/autonavi/base/amap/api/mapcore/IProjectionDelegate", DoNotGenerateAcw=true)]
	internal class IProjectionDelegateInvoker : Java.Lang.Object, IProjectionDelegate {
		/// <summary>
		/// Ties JNI member lookup to the Java interface name and to this invoker type; it is shared
		/// by all instances.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/autonavi/base/amap/api/mapcore/IProjectionDelegate", typeof (IProjectionDelegateInvoker));

		/// <summary>
		/// Handle of the interface class itself, which Validate uses for its instance check, as
		/// opposed to the per-instance class_ref.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the concrete runtime class of the wrapped object, which class_ref holds, rather
		/// than the interface class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's own class, set in the constructor and cleared
		/// in Dispose; every GetMethodID call below resolves against it.
		/// </summary>
		IntPtr class_ref;

		public static IProjectionDelegate GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return GetObject<IProjectionDelegate> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor, because it is evaluated as that constructor's
		/// argument, so a handle that is not an instance of the interface throws
		/// InvalidCastException naming its real class before any wrapper exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.autonavi.base.amap.api.mapcore.IProjectionDelegate"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the global class reference before the base class releases the object, and
			// zeroes it so a second Dispose does not delete it again.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Takes the handle with the ownership given by transfer and records the object's runtime
		/// class for later method lookups.
		/// </summary>
		public IProjectionDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference, which would not stay valid after the
			// current JNI frame, so it is promoted to a global one and the local copy is freed at
			// once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached callback for Java-to-managed getCameraInfo calls; it stays null until
		/// GetGetCameraInfoHandler first runs.
		/// </summary>
		static Delegate cb_getCameraInfo;
#pragma warning disable 0169
		static Delegate GetGetCameraInfoHandler ()
		{
			if (cb_getCameraInfo == null)
				cb_getCameraInfo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCameraInfo);
			return cb_getCameraInfo;
		}

		/// <summary>
		/// DoNotTransfer leaves the caller's reference untouched; ToLocalJniHandle gives Java a new
		/// local reference to the result, or a zero handle when the managed property is null.
		/// </summary>
		static IntPtr n_GetCameraInfo (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (((Com.Autonavi.Amap.Mapcore.Interfaces.IProjection) Java.Lang.Object.GetObject<Com.Autonavi.Base.Amap.Api.Mapcore.IProjectionDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)).CameraInfo);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache of the JNI method ID; zero means it has not been looked up yet.
		/// </summary>
		IntPtr id_getCameraInfo;
		public unsafe Com.Amap.Api.Maps.Model.AMapCameraInfo CameraInfo {
			get {
				if (id_getCameraInfo == IntPtr.Zero)
					id_getCameraInfo = JNIEnv.GetMethodID (class_ref, "getCameraInfo", "()Lcom/amap/api/maps/model/AMapCameraInfo;");
				// TransferLocalRef hands the local reference returned by CallObjectMethod to the
				// managed wrapper, which then owns and frees it.
				return Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.AMapCameraInfo> (JNIEnv.CallObjectMethod  (Handle, id_getCameraInfo), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getVisibleRegion;
#pragma warning disable 0169
		static Delegate GetGetVisibleRegionHandler ()
		{
			if (cb_getVisibleRegion == null)
				cb_getVisibleRegion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetVisibleRegion);
			return cb_getVisibleRegion;
		}

		/// <summary>
		/// Same route as n_GetCameraInfo: find the managed peer, read VisibleRegion through
		/// IProjection, and return a fresh local reference.
		/// </summary>
		static IntPtr n_GetVisibleRegion (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (((Com.Autonavi.Amap.Mapcore.Interfaces.IProjection) Java.Lang.Object.GetObject<Com.Autonavi.Base.Amap.Api.Mapcore.IProjectionDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)).VisibleRegion);
		}
#pragma warning restore 0169

		IntPtr id_getVisibleRegion;
		public unsafe Com.Amap.Api.Maps.Model.VisibleRegion VisibleRegion {
			get {
				// The signature string must match the Java method exactly, with no parameters and
				// a VisibleRegion return, or GetMethodID cannot find it.
				if (id_getVisibleRegion == IntPtr.Zero)
					id_getVisibleRegion = JNIEnv.GetMethodID (class_ref, "getVisibleRegion", "()Lcom/amap/api/maps/model/VisibleRegion;");
				return Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.VisibleRegion> (JNIEnv.CallObjectMethod  (Handle, id_getVisibleRegion), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II;
#pragma warning disable 0169
		static Delegate GetFromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_IIHandler ()
		{
			if (cb_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II == null)
				cb_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_L) n_FromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II);
			return cb_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II;
		}

		/// <summary>
		/// The LatLngBounds handle is wrapped without taking ownership, while the two ints pass
		/// straight through, in the same order, to the managed FromBoundsToTile.
		/// </summary>
		static IntPtr n_FromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			Com.Autonavi.Base.Amap.Api.Mapcore.IProjectionDelegate __this = Java.Lang.Object.GetObject<Com.Autonavi.Base.Amap.Api.Mapcore.IProjectionDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Amap.Api.Maps.Model.LatLngBounds p0 = Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.LatLngBounds> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (((Com.Autonavi.Amap.Mapcore.Interfaces.IProjection) __this).FromBoundsToTile (p0, p1, p2));
		}
#pragma warning restore 0169

		IntPtr id_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II;
		public unsafe Com.Amap.Api.Maps.Model.TileProjection FromBoundsToTile (Com.Amap.Api.Maps.Model.LatLngBounds p0, int p1, int p2)
		{
			if (id_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II == IntPtr.Zero)
				id_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II = JNIEnv.GetMethodID (class_ref, "fromBoundsToTile", "(Lcom/amap/api/maps/model/LatLngBounds;II)Lcom/amap/api/maps/model/TileProjection;");
			// Three slots match the (LatLngBounds, int, int) signature, in order; a null bounds
			// argument goes to Java as a zero handle, i.e. Java null.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			return Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.TileProjection> (JNIEnv.CallObjectMethod  (Handle, id_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_fromScreenLocation_Landroid_graphics_Point_;
#pragma warning disable 0169
		static Delegate GetFromScreenLocation_Landroid_graphics_Point_Handler ()
		{
			if (cb_fromScreenLocation_Landroid_graphics_Point_ == null)
				cb_fromScreenLocation_Landroid_graphics_Point_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_FromScreenLocation_Landroid_graphics_Point_);
			return cb_fromScreenLocation_Landroid_graphics_Point_;
		}

		/// <summary>
		/// The Java Point is wrapped without taking over its reference, so the Java caller keeps
		/// ownership of its argument.
		/// </summary>
		static IntPtr n_FromScreenLocation_Landroid_graphics_Point_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Autonavi.Base.Amap.Api.Mapcore.IProjectionDelegate __this = Java.Lang.Object.GetObject<Com.Autonavi.Base.Amap.Api.Mapcore.IProjectionDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Android.Graphics.Point p0 = Java.Lang.Object.GetObject<Android.Graphics.Point> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (((Com.Autonavi.Amap.Mapcore.Interfaces.IProjection) __this).FromScreenLocation (p0));
		}
#pragma warning restore 0169

		IntPtr id_fromScreenLocation_Landroid_graphics_Point_;
		public unsafe Com.Amap.Api.Maps.Model.LatLng FromScreenLocation (Android.Graphics.Point p0)
		{
			if (id_fromScreenLocation_Landroid_graphics_Point_ == IntPtr.Zero)
				id_fromScreenLocation_Landroid_graphics_Point_ = JNIEnv.GetMethodID (class_ref, "fromScreenLocation", "(Landroid/graphics/Point;)Lcom/amap/api/maps/model/LatLng;");
			// One slot for the Point argument; a null Point reaches Java as a zero handle.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
			return Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.LatLng> (JNIEnv.CallObjectMethod  (Handle, id_fromScreenLocation_Landroid_graphics_Point_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_getMapBounds_Lcom_amap_api_maps_model_LatLng_F;
#pragma warning disable 0169
		static Delegate GetGetMapBounds_Lcom_amap_api_maps_model_LatLng_FHandler ()
		{
			if (cb_getMapBounds_Lcom_amap_api_maps_model_LatLng_F == null)
				cb_getMapBounds_Lcom_amap_api_maps_model_LatLng_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLF_L) n_GetMapBounds_Lcom_amap_api_maps_model_LatLng_F);
			return cb_getMapBounds_Lcom_amap_api_maps_model_LatLng_F;
		}

		/// <summary>
		/// The float p1 is passed through unchanged, and only the LatLng is converted from a handle
		/// to a managed wrapper.
		/// </summary>
		static IntPtr n_GetMapBounds_Lcom_amap_api_maps_model_LatLng_F (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, float p1)
		{
			Com.Autonavi.Base.Amap.Api.Mapcore.IProjectionDelegate __this = Java.Lang.Object.GetObject<Com.Autonavi.Base.Amap.Api.Mapcore.IProjectionDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Amap.Api.Maps.Model.LatLng p0 = Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.LatLng> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (((Com.Autonavi.Amap.Mapcore.Interfaces.IProjection) __this).GetMapBounds (p0, p1));
		}
#pragma warning restore 0169

		IntPtr id_getMapBounds_Lcom_amap_api_maps_model_LatLng_F;
		public unsafe Com.Amap.Api.Maps.Model.LatLngBounds GetMapBounds (Com.Amap.Api.Maps.Model.LatLng p0, float p1)
		{
			if (id_getMapBounds_Lcom_amap_api_maps_model_LatLng_F == IntPtr.Zero)
				id_getMapBounds_Lcom_amap_api_maps_model_LatLng_F = JNIEnv.GetMethodID (class_ref, "getMapBounds", "(Lcom/amap/api/maps/model/LatLng;F)Lcom/amap/api/maps/model/LatLngBounds;");
			// Slot order follows the (LatLng, float) signature: the LatLng handle first, then the
			// float value.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1);
			return Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.LatLngBounds> (JNIEnv.CallObjectMethod  (Handle, id_getMapBounds_Lcom_amap_api_maps_model_LatLng_F, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_toMapLenWithWin_I;
#pragma warning disable 0169
		static Delegate GetToMapLenWithWin_IHandler ()
		{
			if (cb_toMapLenWithWin_I == null)
				cb_toMapLenWithWin_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_F) n_ToMapLenWithWin_I);
			return cb_toMapLenWithWin_I;
		}

		/// <summary>
		/// Returns a primitive float, so no JNI reference is created for the result, unlike the
		/// object-returning callbacks.
		/// </summary>
		static float n_ToMapLenWithWin_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			return ((Com.Autonavi.Amap.Mapcore.Interfaces.IProjection) Java.Lang.Object.GetObject<Com.Autonavi.Base.Amap.Api.Mapcore.IProjectionDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)).ToMapLenWithWin (p0);
		}
#pragma warning restore 0169

		IntPtr id_toMapLenWithWin_I;
		/// <summary>
		/// Uses CallFloatMethod, since the (I)F signature returns a float; the value needs no
		/// wrapping or ownership transfer.
		/// </summary>
		public unsafe float ToMapLenWithWin (int p0)
		{
			if (id_toMapLenWithWin_I == IntPtr.Zero)
				id_toMapLenWithWin_I = JNIEnv.GetMethodID (class_ref, "toMapLenWithWin", "(I)F");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallFloatMethod  (Handle, id_toMapLenWithWin_I, __args);
		}

		static Delegate cb_toMapLocation_Lcom_amap_api_maps_model_LatLng_;
#pragma warning disable 0169
		static Delegate GetToMapLocation_Lcom_amap_api_maps_model_LatLng_Handler ()
		{
			if (cb_toMapLocation_Lcom_amap_api_maps_model_LatLng_ == null)
				cb_toMapLocation_Lcom_amap_api_maps_model_LatLng_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ToMapLocation_Lcom_amap_api_maps_model_LatLng_);
			return cb_toMapLocation_Lcom_amap_api_maps_model_LatLng_;
		}

		/// <summary>
		/// Wraps the LatLng handle, calls ToMapLocation through IProjection and returns the
		/// resulting PointF as a new local reference.
		/// </summary>
		static IntPtr n_ToMapLocation_Lcom_amap_api_maps_model_LatLng_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Autonavi.Base.Amap.Api.Mapcore.IProjectionDelegate __this = Java.Lang.Object.GetObject<Com.Autonavi.Base.Amap.Api.Mapcore.IProjectionDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Amap.Api.Maps.Model.LatLng p0 = Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.LatLng> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (((Com.Autonavi.Amap.Mapcore.Interfaces.IProjection) __this).ToMapLocation (p0));
		}
#pragma warning restore 0169

		IntPtr id_toMapLocation_Lcom_amap_api_maps_model_LatLng_;
		public unsafe Android.Graphics.PointF ToMapLocation (Com.Amap.Api.Maps.Model.LatLng p0)
		{
			if (id_toMapLocation_Lcom_amap_api_maps_model_LatLng_ == IntPtr.Zero)
				id_toMapLocation_Lcom_amap_api_maps_model_LatLng_ = JNIEnv.GetMethodID (class_ref, "toMapLocation", "(Lcom/amap/api/maps/model/LatLng;)Landroid/graphics/PointF;");
			// A single slot carries the LatLng handle; a null LatLng is sent as zero.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
			// The returned PointF local reference is taken over by its managed wrapper.
			return Java.Lang.Object.GetObject<Android.Graphics.PointF> (JNIEnv.CallObjectMethod  (Handle, id_toMapLocation_Lcom_amap_api_maps_model_LatLng_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_toScreenLocation_Lcom_amap_api_maps_model_LatLng_;
#pragma warning disable 0169
		static Delegate GetToScreenLocation_Lcom_amap_api_maps_model_LatLng_Handler ()
		{
			if (cb_toScreenLocation_Lcom_amap_api_maps_model_LatLng_ == null)
				cb_toScreenLocation_Lcom_amap_api_maps_model_LatLng_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ToScreenLocation_Lcom_amap_api_maps_model_LatLng_);
			return cb_toScreenLocation_Lcom_amap_api_maps_model_LatLng_;
		}

		/// <summary>
		/// Mirrors n_ToMapLocation but returns an integer Point rather than a PointF.
		/// </summary>
		static IntPtr n_ToScreenLocation_Lcom_amap_api_maps_model_LatLng_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Autonavi.Base.Amap.Api.Mapcore.IProjectionDelegate __this = Java.Lang.Object.GetObject<Com.Autonavi.Base.Amap.Api.Mapcore.IProjectionDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Amap.Api.Maps.Model.LatLng p0 = Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.LatLng> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (((Com.Autonavi.Amap.Mapcore.Interfaces.IProjection) __this).ToScreenLocation (p0));
		}
#pragma warning restore 0169

		IntPtr id_toScreenLocation_Lcom_amap_api_maps_model_LatLng_;
		public unsafe Android.Graphics.Point ToScreenLocation (Com.Amap.Api.Maps.Model.LatLng p0)
		{
			// The method ID is looked up on class_ref, the object's concrete class; an ID found
			// there is only valid for calls on objects of that class or its subclasses.
			if (id_toScreenLocation_Lcom_amap_api_maps_model_LatLng_ == IntPtr.Zero)
				id_toScreenLocation_Lcom_amap_api_maps_model_LatLng_ = JNIEnv.GetMethodID (class_ref, "toScreenLocation", "(Lcom/amap/api/maps/model/LatLng;)Landroid/graphics/Point;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
			// Ownership of the local Point reference returned from Java passes to the managed
			// Point wrapper.
			return Java.Lang.Object.GetObject<Android.Graphics.Point> (JNIEnv.CallObjectMethod  (Handle, id_toScreenLocation_Lcom_amap_api_maps_model_LatLng_, __args), JniHandleOwnership.TransferLocalRef);
		}

	}
}
