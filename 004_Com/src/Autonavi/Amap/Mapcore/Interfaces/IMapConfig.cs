/*
 * Lets C# code read, or supply, a Java map-configuration interface exposed as eight read-only
 * properties: four return int and four return float. IMapConfigInvoker wraps a Java object that
 * implements the interface. Each getter resolves its JNI method ID once per invoker, then calls
 * the Java getter on every read, so no value is held on the managed side. The static n_ methods
 * serve the reverse direction, returning a managed implementation's value to a Java caller; their
 * delegates are created lazily by the handler getters.
 */
using System;
using Android.Runtime;

namespace Com.Autonavi.Amap.Mapcore.Interfaces
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IMapConfig']"
	[Register ("com/autonavi/amap/mapcore/interfaces/IMapConfig", DoNotGenerateAcw=true)]
	public partial interface IMapConfig : global::Java.Lang.IObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IMapConfig']/method[@name='getAnchorX' and count(parameter)=0]"
		[Register ("getAnchorX", "()I", "")]
		int AnchorX {
			// Get-only because only the Java getter getAnchorX is registered for it. The "()I"
			// descriptor means no parameters and an int result.
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IMapConfig']/method[@name='getAnchorY' and count(parameter)=0]"
		[Register ("getAnchorY", "()I", "")]
		int AnchorY {
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IMapConfig']/method[@name='getMapHeight' and count(parameter)=0]"
		[Register ("getMapHeight", "()I", "")]
		int MapHeight {
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IMapConfig']/method[@name='getMapWidth' and count(parameter)=0]"
		[Register ("getMapWidth", "()I", "")]
		int MapWidth {
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IMapConfig']/method[@name='getMapZoomScale' and count(parameter)=0]"
		[Register ("getMapZoomScale", "()F", "")]
		float MapZoomScale {
			// Float properties use the "()F" descriptor, so the invoker reads them with
			// CallFloatMethod instead of CallIntMethod.
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IMapConfig']/method[@name='getMaxZoomLevel' and count(parameter)=0]"
		[Register ("getMaxZoomLevel", "()F", "")]
		float MaxZoomLevel {
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IMapConfig']/method[@name='getMinZoomLevel' and count(parameter)=0]"
		[Register ("getMinZoomLevel", "()F", "")]
		float MinZoomLevel {
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IMapConfig']/method[@name='getSZ' and count(parameter)=0]"
		[Register ("getSZ", "()F", "")]
		float SZ {
			// SZ maps to the Java getter getSZ, with the name kept as Java spells it.
			get;
		}
	}

		/// <summary>
		/// The wrapper is registered under the interface's Java name, and DoNotGenerateAcw
		/// suppresses a Java callable wrapper for it.
		/// </summary>
		[Register ("com/autonavi/amap/mapcore/interfaces/IMapConfig", DoNotGenerateAcw=true)]
		internal class IMapConfigInvoker : global::Java.Lang.Object, global::Com.Autonavi.Amap.Mapcore.Interfaces.IMapConfig {
			/// <summary>
			/// Static and shared by all invokers. It carries the interface's JNI type information
			/// used by java_class_ref and JniPeerMembers.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/autonavi/amap/mapcore/interfaces/IMapConfig", typeof (IMapConfigInvoker));

			/// <summary>
			/// Handle of the interface class itself. Validate is its only user here.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped object's concrete class. The constructor takes it
			/// and Dispose deletes it, and every getter resolves its method ID against it.
			/// </summary>
			IntPtr class_ref;

			public static new global::Com.Autonavi.Amap.Mapcore.Interfaces.IMapConfig? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.Interfaces.IMapConfig> (handle, transfer);
			}

			/// <summary>
			/// The check runs before the base constructor accepts the handle. An object that does
			/// not implement the interface is rejected with InvalidCastException naming its real
			/// class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.autonavi.amap.mapcore.interfaces.IMapConfig"));
				return handle;
			}

			/// <summary>
			/// The global reference is released first, then zeroed, so a repeated Dispose does not
			/// delete it twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IMapConfigInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// The local class reference from GetObjectClass is promoted to a global one so it
				// outlives this JNI frame, then freed.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate? cb_getAnchorX;
#pragma warning disable 0169
			/// <summary>
			/// Creates the Java-to-managed delegate on the first request and reuses it later.
			/// _JniMarshal_PP_I matches n_GetAnchorX: two IntPtr parameters and an int result.
			/// </summary>
			static Delegate GetGetAnchorXHandler ()
			{
				if (cb_getAnchorX == null)
					cb_getAnchorX = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetAnchorX);
				return cb_getAnchorX;
			}
#pragma warning restore 0169

			/// <summary>
			/// Called when Java reads getAnchorX from a managed implementation. The managed value
			/// goes back to Java as a JNI int.
			/// </summary>
			static int n_GetAnchorX (IntPtr jnienv, IntPtr native__this)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.Interfaces.IMapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.AnchorX;
			}

			IntPtr id_getAnchorX;
			/// <summary>
			/// Each read crosses into Java. Only the first read resolves getAnchorX's method ID,
			/// but every read calls the Java getter, so the result reflects the Java object's
			/// current state.
			/// </summary>
			public unsafe int AnchorX {
				get {
					if (id_getAnchorX == IntPtr.Zero)
						id_getAnchorX = JNIEnv.GetMethodID (class_ref, "getAnchorX", "()I");
					return JNIEnv.CallIntMethod (Handle, id_getAnchorX);
				}
			}

			static Delegate? cb_getAnchorY;
#pragma warning disable 0169
			static Delegate GetGetAnchorYHandler ()
			{
				if (cb_getAnchorY == null)
					cb_getAnchorY = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetAnchorY);
				return cb_getAnchorY;
			}
#pragma warning restore 0169

			static int n_GetAnchorY (IntPtr jnienv, IntPtr native__this)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.Interfaces.IMapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.AnchorY;
			}

			IntPtr id_getAnchorY;
			public unsafe int AnchorY {
				get {
					if (id_getAnchorY == IntPtr.Zero)
						id_getAnchorY = JNIEnv.GetMethodID (class_ref, "getAnchorY", "()I");
					return JNIEnv.CallIntMethod (Handle, id_getAnchorY);
				}
			}

			static Delegate? cb_getMapHeight;
#pragma warning disable 0169
			static Delegate GetGetMapHeightHandler ()
			{
				if (cb_getMapHeight == null)
					cb_getMapHeight = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetMapHeight);
				return cb_getMapHeight;
			}
#pragma warning restore 0169

			static int n_GetMapHeight (IntPtr jnienv, IntPtr native__this)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.Interfaces.IMapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.MapHeight;
			}

			IntPtr id_getMapHeight;
			public unsafe int MapHeight {
				get {
					if (id_getMapHeight == IntPtr.Zero)
						id_getMapHeight = JNIEnv.GetMethodID (class_ref, "getMapHeight", "()I");
					return JNIEnv.CallIntMethod (Handle, id_getMapHeight);
				}
			}

			static Delegate? cb_getMapWidth;
#pragma warning disable 0169
			static Delegate GetGetMapWidthHandler ()
			{
				if (cb_getMapWidth == null)
					cb_getMapWidth = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetMapWidth);
				return cb_getMapWidth;
			}
#pragma warning restore 0169

			static int n_GetMapWidth (IntPtr jnienv, IntPtr native__this)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.Interfaces.IMapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.MapWidth;
			}

			IntPtr id_getMapWidth;
			public unsafe int MapWidth {
				get {
					if (id_getMapWidth == IntPtr.Zero)
						id_getMapWidth = JNIEnv.GetMethodID (class_ref, "getMapWidth", "()I");
					return JNIEnv.CallIntMethod (Handle, id_getMapWidth);
				}
			}

			static Delegate? cb_getMapZoomScale;
#pragma warning disable 0169
			/// <summary>
			/// _JniMarshal_PP_F returns float, matching the float getters, whereas the int getters
			/// use _JniMarshal_PP_I.
			/// </summary>
			static Delegate GetGetMapZoomScaleHandler ()
			{
				if (cb_getMapZoomScale == null)
					cb_getMapZoomScale = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_GetMapZoomScale);
				return cb_getMapZoomScale;
			}
#pragma warning restore 0169

			static float n_GetMapZoomScale (IntPtr jnienv, IntPtr native__this)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.Interfaces.IMapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.MapZoomScale;
			}

			IntPtr id_getMapZoomScale;
			/// <summary>
			/// Example: reading MapZoomScale twice resolves getMapZoomScale only on the first read
			/// but calls Java both times. The two reads can differ if the Java object changed in
			/// between.
			/// </summary>
			public unsafe float MapZoomScale {
				get {
					if (id_getMapZoomScale == IntPtr.Zero)
						id_getMapZoomScale = JNIEnv.GetMethodID (class_ref, "getMapZoomScale", "()F");
					return JNIEnv.CallFloatMethod (Handle, id_getMapZoomScale);
				}
			}

			static Delegate? cb_getMaxZoomLevel;
#pragma warning disable 0169
			static Delegate GetGetMaxZoomLevelHandler ()
			{
				if (cb_getMaxZoomLevel == null)
					cb_getMaxZoomLevel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_GetMaxZoomLevel);
				return cb_getMaxZoomLevel;
			}
#pragma warning restore 0169

			static float n_GetMaxZoomLevel (IntPtr jnienv, IntPtr native__this)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.Interfaces.IMapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.MaxZoomLevel;
			}

			IntPtr id_getMaxZoomLevel;
			/// <summary>
			/// Same pattern for the maximum zoom level: a lazy ID lookup on class_ref, then
			/// CallFloatMethod on the wrapped handle.
			/// </summary>
			public unsafe float MaxZoomLevel {
				get {
					if (id_getMaxZoomLevel == IntPtr.Zero)
						id_getMaxZoomLevel = JNIEnv.GetMethodID (class_ref, "getMaxZoomLevel", "()F");
					return JNIEnv.CallFloatMethod (Handle, id_getMaxZoomLevel);
				}
			}

			static Delegate? cb_getMinZoomLevel;
#pragma warning disable 0169
			static Delegate GetGetMinZoomLevelHandler ()
			{
				if (cb_getMinZoomLevel == null)
					cb_getMinZoomLevel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_GetMinZoomLevel);
				return cb_getMinZoomLevel;
			}
#pragma warning restore 0169

			static float n_GetMinZoomLevel (IntPtr jnienv, IntPtr native__this)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.Interfaces.IMapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.MinZoomLevel;
			}

			IntPtr id_getMinZoomLevel;
			/// <summary>
			/// The minimum counterpart of MaxZoomLevel. Its separate ID field means it is resolved
			/// independently of MaxZoomLevel.
			/// </summary>
			public unsafe float MinZoomLevel {
				get {
					if (id_getMinZoomLevel == IntPtr.Zero)
						id_getMinZoomLevel = JNIEnv.GetMethodID (class_ref, "getMinZoomLevel", "()F");
					return JNIEnv.CallFloatMethod (Handle, id_getMinZoomLevel);
				}
			}

			static Delegate? cb_getSZ;
#pragma warning disable 0169
			static Delegate GetGetSZHandler ()
			{
				if (cb_getSZ == null)
					cb_getSZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_GetSZ);
				return cb_getSZ;
			}
#pragma warning restore 0169

			static float n_GetSZ (IntPtr jnienv, IntPtr native__this)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.Interfaces.IMapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SZ;
			}

			IntPtr id_getSZ;
			/// <summary>
			/// Reads getSZ through the same lazy-ID pattern and returns the float Java produces.
			/// </summary>
			public unsafe float SZ {
				get {
					if (id_getSZ == IntPtr.Zero)
						id_getSZ = JNIEnv.GetMethodID (class_ref, "getSZ", "()F");
					return JNIEnv.CallFloatMethod (Handle, id_getSZ);
				}
			}
		}
}
