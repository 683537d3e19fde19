/*
 * Wraps a Java object that implements the bound info-window interface so managed code can call it
 * through JNI, and routes calls coming from Java back into managed implementations of the same
 * interface. The constructor checks the handle against the interface's Java class, then keeps a
 * global reference to the object's concrete class. Each outgoing member looks up its JNI method ID
 * on that class once, caches it in a per-instance field and invokes it on Handle. Incoming calls
 * enter through static n_ methods, whose delegates are built lazily and cached in static cb_
 * fields; each one resolves the managed peer and forwards to the matching member. Dispose releases
 * the class reference that every later method lookup depends on.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Autonavi.Base.Amap.Api.Mapcore {
	/// <summary>
	/// DoNotGenerateAcw=true stops the build from generating a Java wrapper class for this type;
	/// the registered name ties it to the existing Java interface instead.
	/// </summary>
	[global::Android.Runtime.Register ("com/autonavi/base/amap/api/mapcore/InfoWindowCalculate", DoNotGenerateAcw=true)]
	internal class IInfoWindowCalculateInvoker : global::Java.Lang.Object, global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate {
		/// <summary>
		/// Global reference to the concrete Java class of the wrapped object, created in the
		/// constructor and deleted in Dispose; every GetMethodID call in this class resolves
		/// against it, so methods come from the implementing class rather than from the interface.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Class handle of the interface itself, taken from the static peer members; Validate uses
		/// it to check that an incoming handle implements the interface.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Hands the concrete class reference to the base Java.Lang.Object, which reads it together
		/// with ThresholdType when it works with this peer.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Returns the managed peer for a raw handle; transfer decides whether the returned wrapper
		/// takes ownership of the reference passed in.
		/// </summary>
		public static global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the constructor's base-call argument, so a handle of the wrong Java type
		/// throws InvalidCastException before the base constructor registers it. The message names
		/// the instance's actual Java class and the expected interface.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.autonavi.base.amap.api.mapcore.InfoWindowCalculate"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference once and then zeroes it. A second Dispose sees
		/// IntPtr.Zero and skips the delete, so the same global reference is never freed twice. The
		/// base class then releases the object handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate(handle) is evaluated before the base constructor runs, so the checks in this
		/// body only ever see a handle that implements the interface.
		/// </summary>
		public IInfoWindowCalculateInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer) {
			// GetObjectClass returns a local reference, and that reference is only valid for the
			// current JNI frame.
			var __cls = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			// Promotes the class to a global reference so the cached class and the method IDs
			// looked up on it stay usable across later calls and threads.
			class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (__cls);
			// The local reference is no longer needed once the global one exists; deleting it
			// keeps local-reference slots from piling up.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (__cls);
		}


		/// <summary>
		/// Cached delegate for the Java-to-managed getAnchor callback, shared by all instances
		/// because it is static and built at most once unless two threads race on first use.
		/// </summary>
		static Delegate cb_getAnchor;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate on first request and returns the cached one afterwards. If two
		/// threads race, each creates an equivalent wrapper and the last store wins.
		/// </summary>
		static Delegate GetGetAnchorHandler ()
		{
			if (cb_getAnchor == null)
				cb_getAnchor = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAnchor);
			return cb_getAnchor;
		}

		/// <summary>
		/// Entry point when Java calls getAnchor on an object whose implementation is managed.
		/// </summary>
		static IntPtr n_GetAnchor (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves ownership of native__this with the JNI caller, so resolving the
			// peer does not delete or take over the incoming reference.
			global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle creates a fresh local reference for Java to receive as the return
			// value. A null Anchor becomes IntPtr.Zero, which Java sees as null.
			return JNIEnv.ToLocalJniHandle (__this.Anchor);
		}
#pragma warning restore 0169

		/// <summary>
		/// Zero means the method ID has not been looked up yet. The field is per instance, so each
		/// wrapper pays for one GetMethodID on its own class reference.
		/// </summary>
		IntPtr id_getAnchor;
		public global::Com.Autonavi.Amap.Mapcore.IPoint Anchor {
			get {
				// The JNI signature "()Lcom/autonavi/amap/mapcore/IPoint;" must match the Java
				// method exactly, or GetMethodID fails at runtime rather than at compile time.
				if (id_getAnchor == IntPtr.Zero)
					id_getAnchor = JNIEnv.GetMethodID (class_ref, "getAnchor", "()Lcom/autonavi/amap/mapcore/IPoint;");
				// CallObjectMethod returns a local reference. TransferLocalRef passes ownership to
				// the returned wrapper, which releases it, so nothing here needs a DeleteLocalRef.
				// A null result from Java comes back as null.
				return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.IPoint> (JNIEnv.CallObjectMethod (Handle, id_getAnchor), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getBitmapDescriptor;
#pragma warning disable 0169
		static Delegate GetGetBitmapDescriptorHandler ()
		{
			if (cb_getBitmapDescriptor == null)
				cb_getBitmapDescriptor = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBitmapDescriptor);
			return cb_getBitmapDescriptor;
		}

		static IntPtr n_GetBitmapDescriptor (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same return path as the Anchor callback: a new local reference for Java, or
			// IntPtr.Zero when the managed BitmapDescriptor is null.
			return JNIEnv.ToLocalJniHandle (__this.BitmapDescriptor);
		}
#pragma warning restore 0169

		IntPtr id_getBitmapDescriptor;
		public global::Com.Amap.Api.Maps.Model.BitmapDescriptor BitmapDescriptor {
			get {
				if (id_getBitmapDescriptor == IntPtr.Zero)
					id_getBitmapDescriptor = JNIEnv.GetMethodID (class_ref, "getBitmapDescriptor", "()Lcom/amap/api/maps/model/BitmapDescriptor;");
				// The wrapper takes ownership of the returned local reference, as in Anchor.
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BitmapDescriptor> (JNIEnv.CallObjectMethod (Handle, id_getBitmapDescriptor), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getHeight;
#pragma warning disable 0169
		static Delegate GetGetHeightHandler ()
		{
			if (cb_getHeight == null)
				cb_getHeight = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetHeight);
			return cb_getHeight;
		}

		/// <summary>
		/// Primitive callbacks return the int directly; no reference conversion is needed because
		/// JNI passes jint by value.
		/// </summary>
		static int n_GetHeight (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Height;
		}
#pragma warning restore 0169

		IntPtr id_getHeight;
		public unsafe int Height {
			get {
				if (id_getHeight == IntPtr.Zero)
					id_getHeight = JNIEnv.GetMethodID (class_ref, "getHeight", "()I");
				// Makes a fresh JNI call each time; the value is not cached, so repeated reads
				// reflect any change on the Java side.
				return JNIEnv.CallIntMethod (Handle, id_getHeight);
			}
		}

		static Delegate cb_getInfoWindowOffsetX;
#pragma warning disable 0169
		static Delegate GetGetInfoWindowOffsetXHandler ()
		{
			if (cb_getInfoWindowOffsetX == null)
				cb_getInfoWindowOffsetX = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetInfoWindowOffsetX);
			return cb_getInfoWindowOffsetX;
		}

		static int n_GetInfoWindowOffsetX (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.InfoWindowOffsetX;
		}
#pragma warning restore 0169

		IntPtr id_getInfoWindowOffsetX;
		/// <summary>
		/// Reads the stored offset from Java each time. The n_ callback mirrors it for managed
		/// implementations.
		/// </summary>
		public unsafe int InfoWindowOffsetX {
			get {
				if (id_getInfoWindowOffsetX == IntPtr.Zero)
					id_getInfoWindowOffsetX = JNIEnv.GetMethodID (class_ref, "getInfoWindowOffsetX", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getInfoWindowOffsetX);
			}
		}

		static Delegate cb_getInfoWindowOffsetY;
#pragma warning disable 0169
		static Delegate GetGetInfoWindowOffsetYHandler ()
		{
			if (cb_getInfoWindowOffsetY == null)
				cb_getInfoWindowOffsetY = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetInfoWindowOffsetY);
			return cb_getInfoWindowOffsetY;
		}

		static int n_GetInfoWindowOffsetY (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.InfoWindowOffsetY;
		}
#pragma warning restore 0169

		IntPtr id_getInfoWindowOffsetY;
		public unsafe int InfoWindowOffsetY {
			get {
				if (id_getInfoWindowOffsetY == IntPtr.Zero)
					id_getInfoWindowOffsetY = JNIEnv.GetMethodID (class_ref, "getInfoWindowOffsetY", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getInfoWindowOffsetY);
			}
		}

		static Delegate cb_isContains;
#pragma warning disable 0169
		static Delegate GetIsContainsHandler ()
		{
			if (cb_isContains == null)
				cb_isContains = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsContains);
			return cb_isContains;
		}

		/// <summary>
		/// JNI booleans cross as jboolean; the marshal delegate type _JniMarshal_PP_Z maps this
		/// static method to that return shape.
		/// </summary>
		static bool n_IsContains (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsContains;
		}
#pragma warning restore 0169

		IntPtr id_isContains;
		public unsafe bool IsContains {
			get {
				if (id_isContains == IntPtr.Zero)
					id_isContains = JNIEnv.GetMethodID (class_ref, "isContains", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isContains);
			}
		}

		static Delegate cb_isDestory;
#pragma warning disable 0169
		static Delegate GetIsDestoryHandler ()
		{
			if (cb_isDestory == null)
				cb_isDestory = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsDestory);
			return cb_isDestory;
		}

		static bool n_IsDestory (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsDestory;
		}
#pragma warning restore 0169

		IntPtr id_isDestory;
		/// <summary>
		/// Member name matches the Java method isDestory exactly; renaming either side breaks the
		/// GetMethodID lookup, which uses the string below.
		/// </summary>
		public unsafe bool IsDestory {
			get {
				if (id_isDestory == IntPtr.Zero)
					id_isDestory = JNIEnv.GetMethodID (class_ref, "isDestory", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isDestory);
			}
		}

		static Delegate cb_isInfoWindowEnable;
#pragma warning disable 0169
		static Delegate GetIsInfoWindowEnableHandler ()
		{
			if (cb_isInfoWindowEnable == null)
				cb_isInfoWindowEnable = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsInfoWindowEnable);
			return cb_isInfoWindowEnable;
		}

		static bool n_IsInfoWindowEnable (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsInfoWindowEnable;
		}
#pragma warning restore 0169

		IntPtr id_isInfoWindowEnable;
		/// <summary>
		/// Queries the Java side on every read; nothing in this class caches the flag.
		/// </summary>
		public unsafe bool IsInfoWindowEnable {
			get {
				if (id_isInfoWindowEnable == IntPtr.Zero)
					id_isInfoWindowEnable = JNIEnv.GetMethodID (class_ref, "isInfoWindowEnable", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isInfoWindowEnable);
			}
		}

		static Delegate cb_isViewMode;
#pragma warning disable 0169
		static Delegate GetIsViewModeHandler ()
		{
			if (cb_isViewMode == null)
				cb_isViewMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsViewMode);
			return cb_isViewMode;
		}

		static bool n_IsViewMode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsViewMode;
		}
#pragma warning restore 0169

		IntPtr id_isViewMode;
		public unsafe bool IsViewMode {
			get {
				if (id_isViewMode == IntPtr.Zero)
					id_isViewMode = JNIEnv.GetMethodID (class_ref, "isViewMode", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isViewMode);
			}
		}

		static Delegate cb_getMapPosition;
#pragma warning disable 0169
		static Delegate GetGetMapPositionHandler ()
		{
			if (cb_getMapPosition == null)
				cb_getMapPosition = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMapPosition);
			return cb_getMapPosition;
		}

		static IntPtr n_GetMapPosition (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.MapPosition);
		}
#pragma warning restore 0169

		IntPtr id_getMapPosition;
		/// <summary>
		/// Returns the object's FPoint map position as a managed wrapper that owns the returned
		/// local reference.
		/// </summary>
		public global::Com.Autonavi.Base.Amap.Mapcore.FPoint MapPosition {
			get {
				if (id_getMapPosition == IntPtr.Zero)
					id_getMapPosition = JNIEnv.GetMethodID (class_ref, "getMapPosition", "()Lcom/autonavi/base/amap/mapcore/FPoint;");
				return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Base.Amap.Mapcore.FPoint> (JNIEnv.CallObjectMethod (Handle, id_getMapPosition), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getRealInfoWindowOffsetX;
#pragma warning disable 0169
		static Delegate GetGetRealInfoWindowOffsetXHandler ()
		{
			if (cb_getRealInfoWindowOffsetX == null)
				cb_getRealInfoWindowOffsetX = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetRealInfoWindowOffsetX);
			return cb_getRealInfoWindowOffsetX;
		}

		static int n_GetRealInfoWindowOffsetX (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RealInfoWindowOffsetX;
		}
#pragma warning restore 0169

		IntPtr id_getRealInfoWindowOffsetX;
		/// <summary>
		/// Kept separate from InfoWindowOffsetX because each maps to its own Java getter,
		/// getRealInfoWindowOffsetX versus getInfoWindowOffsetX, each with its own cached method
		/// ID.
		/// </summary>
		public unsafe int RealInfoWindowOffsetX {
			get {
				if (id_getRealInfoWindowOffsetX == IntPtr.Zero)
					id_getRealInfoWindowOffsetX = JNIEnv.GetMethodID (class_ref, "getRealInfoWindowOffsetX", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getRealInfoWindowOffsetX);
			}
		}

		static Delegate cb_getRealInfoWindowOffsetY;
#pragma warning disable 0169
		static Delegate GetGetRealInfoWindowOffsetYHandler ()
		{
			if (cb_getRealInfoWindowOffsetY == null)
				cb_getRealInfoWindowOffsetY = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetRealInfoWindowOffsetY);
			return cb_getRealInfoWindowOffsetY;
		}

		static int n_GetRealInfoWindowOffsetY (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RealInfoWindowOffsetY;
		}
#pragma warning restore 0169

		IntPtr id_getRealInfoWindowOffsetY;
		public unsafe int RealInfoWindowOffsetY {
			get {
				if (id_getRealInfoWindowOffsetY == IntPtr.Zero)
					id_getRealInfoWindowOffsetY = JNIEnv.GetMethodID (class_ref, "getRealInfoWindowOffsetY", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getRealInfoWindowOffsetY);
			}
		}

		static Delegate cb_getRealPosition;
#pragma warning disable 0169
		static Delegate GetGetRealPositionHandler ()
		{
			if (cb_getRealPosition == null)
				cb_getRealPosition = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRealPosition);
			return cb_getRealPosition;
		}

		static IntPtr n_GetRealPosition (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.RealPosition);
		}
#pragma warning restore 0169

		IntPtr id_getRealPosition;
		/// <summary>
		/// Returns the LatLng from getRealPosition, a different Java getter and return type from
		/// MapPosition's FPoint.
		/// </summary>
		public global::Com.Amap.Api.Maps.Model.LatLng RealPosition {
			get {
				if (id_getRealPosition == IntPtr.Zero)
					id_getRealPosition = JNIEnv.GetMethodID (class_ref, "getRealPosition", "()Lcom/amap/api/maps/model/LatLng;");
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLng> (JNIEnv.CallObjectMethod (Handle, id_getRealPosition), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getRect;
#pragma warning disable 0169
		static Delegate GetGetRectHandler ()
		{
			if (cb_getRect == null)
				cb_getRect = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRect);
			return cb_getRect;
		}

		static IntPtr n_GetRect (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Rect);
		}
#pragma warning restore 0169

		IntPtr id_getRect;
		/// <summary>
		/// The Rect wrapper owns the returned local reference, which the Java method supplies on
		/// each call.
		/// </summary>
		public global::Android.Graphics.Rect Rect {
			get {
				if (id_getRect == IntPtr.Zero)
					id_getRect = JNIEnv.GetMethodID (class_ref, "getRect", "()Landroid/graphics/Rect;");
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (JNIEnv.CallObjectMethod (Handle, id_getRect), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getWidth;
#pragma warning disable 0169
		static Delegate GetGetWidthHandler ()
		{
			if (cb_getWidth == null)
				cb_getWidth = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetWidth);
			return cb_getWidth;
		}

		static int n_GetWidth (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Width;
		}
#pragma warning restore 0169

		IntPtr id_getWidth;
		public unsafe int Width {
			get {
				if (id_getWidth == IntPtr.Zero)
					id_getWidth = JNIEnv.GetMethodID (class_ref, "getWidth", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getWidth);
			}
		}

		static Delegate cb_checkInBounds;
#pragma warning disable 0169
		static Delegate GetCheckInBoundsHandler ()
		{
			if (cb_checkInBounds == null)
				cb_checkInBounds = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_CheckInBounds);
			return cb_checkInBounds;
		}

		static bool n_CheckInBounds (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CheckInBounds ();
		}
#pragma warning restore 0169

		IntPtr id_checkInBounds;
		/// <summary>
		/// Methods follow the same lazy lookup as the property getters: the first call resolves
		/// "checkInBounds" with signature "()Z", and later calls reuse the cached ID.
		/// </summary>
		public unsafe bool CheckInBounds ()
		{
			if (id_checkInBounds == IntPtr.Zero)
				id_checkInBounds = JNIEnv.GetMethodID (class_ref, "checkInBounds", "()Z");
			return JNIEnv.CallBooleanMethod (Handle, id_checkInBounds);
		}

		static Delegate cb_setInfoWindowOffset_II;
#pragma warning disable 0169
		static Delegate GetSetInfoWindowOffset_IIHandler ()
		{
			if (cb_setInfoWindowOffset_II == null)
				cb_setInfoWindowOffset_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_V) n_SetInfoWindowOffset_II);
			return cb_setInfoWindowOffset_II;
		}

		/// <summary>
		/// JNI passes p0 and p1 as plain ints, so they reach the managed SetInfoWindowOffset
		/// unchanged.
		/// </summary>
		static void n_SetInfoWindowOffset_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetInfoWindowOffset (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_setInfoWindowOffset_II;
		/// <summary>
		/// Packs both ints into a JValue array in the order the "(II)V" signature declares them.
		/// For SetInfoWindowOffset(10, -5), __args[0] holds 10 and __args[1] holds -5, and Java
		/// receives them in that order.
		/// </summary>
		public unsafe void SetInfoWindowOffset (int p0, int p1)
		{
			if (id_setInfoWindowOffset_II == IntPtr.Zero)
				id_setInfoWindowOffset_II = JNIEnv.GetMethodID (class_ref, "setInfoWindowOffset", "(II)V");
			// stackalloc keeps the argument block on the stack for the duration of the call, which
			// is why the method is marked unsafe. It must hold exactly as many slots as the
			// signature has parameters.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (Handle, id_setInfoWindowOffset_II, __args);
		}

		static Delegate cb_setInfoWindowShown_Z;
#pragma warning disable 0169
		static Delegate GetSetInfoWindowShown_ZHandler ()
		{
			if (cb_setInfoWindowShown_Z == null)
				cb_setInfoWindowShown_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetInfoWindowShown_Z);
			return cb_setInfoWindowShown_Z;
		}

		/// <summary>
		/// The bool arrives already converted by the _JniMarshal_PPZ_V delegate shape.
		/// </summary>
		static void n_SetInfoWindowShown_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetInfoWindowShown (p0);
		}
#pragma warning restore 0169

		IntPtr id_setInfoWindowShown_Z;
		/// <summary>
		/// "(Z)V" takes one Java boolean and returns nothing. The single JValue slot carries p0,
		/// with true and false mapped to the JNI boolean values.
		/// </summary>
		public unsafe void SetInfoWindowShown (bool p0)
		{
			if (id_setInfoWindowShown_Z == IntPtr.Zero)
				id_setInfoWindowShown_Z = JNIEnv.GetMethodID (class_ref, "setInfoWindowShown", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setInfoWindowShown_Z, __args);
		}

		/// <summary>
		/// Static peer metadata for the interface's Java type. java_class_ref, JniPeerMembers and
		/// ThresholdType all read it; the cb_ fields declared above it have no initializers, so
		/// they are unaffected by the order in which static fields are initialized.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/autonavi/base/amap/api/mapcore/InfoWindowCalculate", typeof (IInfoWindowCalculateInvoker));
	}
}
