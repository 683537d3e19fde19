/*
 * Exposes a Java activity to managed code and lets managed subclasses take over its Java
 * callbacks. Calls flow both ways. Each public virtual method converts its arguments to JNI values
 * and invokes the Java method by its name-and-signature key through the shared _members table.
 * Each static n_ method is the entry point Java uses when it calls that method on an instance
 * whose managed type overrides it; it rebuilds the managed arguments and dispatches to the virtual
 * method. The Get...Handler methods create and cache the delegates for those entries, and each
 * method's Register attribute names its handler. A static property reads and writes a static Java
 * field that holds a callback object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renveto.Widget.Gdmapkit {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='GDGeoFenceRoundActivity']"
	[global::Android.Runtime.Register ("com/renveto/widget/gdmapkit/GDGeoFenceRoundActivity", DoNotGenerateAcw=true)]
	public class GDGeoFenceRoundActivity : global::Com.Renveto.Widget.Gdmapkit.CheckPermissionsActivity, global::Android.Views.View.IOnClickListener, global::Com.Amap.Api.Fence.IGeoFenceListener, global::Com.Amap.Api.Location.IAMapLocationListener, global::Com.Amap.Api.Maps.ILocationSource, global::Com.Amap.Api.Services.Geocoder.GeocodeSearch.IOnGeocodeSearchListener {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='GDGeoFenceRoundActivity']/field[@name='mOnGeofenceCallback']"
		[Register ("mOnGeofenceCallback")]
		public static global::Com.Renveto.Widget.Gdmapkit.IOnGeofenceCallback MOnGeofenceCallback {
			// Reads the static Java field and returns its managed wrapper. The field belongs to
			// the class, not to an instance, so a value stored through one caller is seen by every
			// instance.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Gdmapkit.IOnGeofenceCallback> (_members.StaticFields.GetObjectValue ("mOnGeofenceCallback.Lcom/renveto/widget/gdmapkit/OnGeofenceCallback;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set  {
				// Converts the callback to a local JNI reference for the write. The finally block
				// deletes that reference even if the write throws, because the static field then
				// holds its own reference to the Java object.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("mOnGeofenceCallback.Lcom/renveto/widget/gdmapkit/OnGeofenceCallback;", new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Per-class table of cached JNI class, field and method lookups. Every member reaches Java
		/// through the name-and-signature keys resolved here, so each key string must match the
		/// Java declaration exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/gdmapkit/GDGeoFenceRoundActivity", typeof (GDGeoFenceRoundActivity));

#pragma warning disable 0109
		/// <summary>
		/// Handle of the Java class this wrapper stands for; new hides the base activity's member
		/// of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}
#pragma warning restore 0109

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the invoke helpers which class this wrapper
		/// declares. A call made from a managed subclass can then go to this class's Java
		/// implementation without looping back into the override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps an existing Java instance; transfer says whether this
		/// wrapper takes ownership of the reference.
		/// </summary>
		protected GDGeoFenceRoundActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='GDGeoFenceRoundActivity']/constructor[@name='GDGeoFenceRoundActivity' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe GDGeoFenceRoundActivity () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creating a Java object when a handle is already set, as happens when this peer
			// is bound to an existing Java instance.
			if (Handle != IntPtr.Zero)
				return;

			JniObjectReference reference;
			reference = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// TransferLocalRef hands the new local reference to the wrapper before
			// FinishCreateInstance completes construction.
			SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed activate entry. It stays null until its handler
		/// getter first runs; after that the same delegate is reused.
		/// </summary>
		static Delegate cb_activate_Lcom_amap_api_maps_LocationSource_OnLocationChangedListener_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Activate, so the runtime can call it to obtain the
		/// entry point when a managed subclass overrides activate.
		/// </summary>
		static Delegate GetActivate_Lcom_amap_api_maps_LocationSource_OnLocationChangedListener_Handler ()
		{
			// Created lazily on the first request; the cast selects the marshal delegate type that
			// matches the native entry's parameters.
			if (cb_activate_Lcom_amap_api_maps_LocationSource_OnLocationChangedListener_ == null)
				cb_activate_Lcom_amap_api_maps_LocationSource_OnLocationChangedListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Activate_Lcom_amap_api_maps_LocationSource_OnLocationChangedListener_);
			return cb_activate_Lcom_amap_api_maps_LocationSource_OnLocationChangedListener_;
		}

		/// <summary>
		/// Runs when Java calls activate on an instance whose managed type overrides it. It
		/// resolves the managed peer and the listener without taking ownership of the references
		/// Java passed in, then dispatches to the virtual Activate.
		/// </summary>
		static void n_Activate_Lcom_amap_api_maps_LocationSource_OnLocationChangedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::Com.Renveto.Widget.Gdmapkit.GDGeoFenceRoundActivity __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Gdmapkit.GDGeoFenceRoundActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Maps.ILocationSourceOnLocationChangedListener listener = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.ILocationSourceOnLocationChangedListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.Activate (listener);
		}
#pragma warning restore 0169

		/// <summary>
		/// Same lazy caching as the activate entry, for the parameterless deactivate.
		/// </summary>
		static Delegate cb_deactivate;
#pragma warning disable 0169
		static Delegate GetDeactivateHandler ()
		{
			if (cb_deactivate == null)
				cb_deactivate = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Deactivate);
			return cb_deactivate;
		}

		/// <summary>
		/// Only the receiver needs converting, since deactivate takes no arguments.
		/// </summary>
		static void n_Deactivate (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renveto.Widget.Gdmapkit.GDGeoFenceRoundActivity __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Gdmapkit.GDGeoFenceRoundActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Deactivate ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the onClick entry, which takes a single object argument just as
		/// activate does.
		/// </summary>
		static Delegate cb_onClick_Landroid_view_View_;
#pragma warning disable 0169
		static Delegate GetOnClick_Landroid_view_View_Handler ()
		{
			if (cb_onClick_Landroid_view_View_ == null)
				cb_onClick_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnClick_Landroid_view_View_);
			return cb_onClick_Landroid_view_View_;
		}

		/// <summary>
		/// Entry point for Java click events. The clicked view is wrapped with DoNotTransfer, so
		/// the reference stays owned by the Java caller.
		/// </summary>
		static void n_OnClick_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_v)
		{
			global::Com.Renveto.Widget.Gdmapkit.GDGeoFenceRoundActivity __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Gdmapkit.GDGeoFenceRoundActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View v = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_v, JniHandleOwnership.DoNotTransfer);
			__this.OnClick (v);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the geofence-creation result, whose native entry also carries an int
		/// error code.
		/// </summary>
		static Delegate cb_onGeoFenceCreateFinished_Ljava_util_List_ILjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnGeoFenceCreateFinished_Ljava_util_List_ILjava_lang_String_Handler ()
		{
			if (cb_onGeoFenceCreateFinished_Ljava_util_List_ILjava_lang_String_ == null)
				cb_onGeoFenceCreateFinished_Ljava_util_List_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_V) n_OnGeoFenceCreateFinished_Ljava_util_List_ILjava_lang_String_);
			return cb_onGeoFenceCreateFinished_Ljava_util_List_ILjava_lang_String_;
		}

		/// <summary>
		/// Entry point for the fence-creation result. It converts the Java List to a managed list
		/// and the Java String to a managed string, and passes the error code through unchanged.
		/// </summary>
		static void n_OnGeoFenceCreateFinished_Ljava_util_List_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_geoFenceList, int errorCode, IntPtr native_customId)
		{
			global::Com.Renveto.Widget.Gdmapkit.GDGeoFenceRoundActivity __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Gdmapkit.GDGeoFenceRoundActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wrapped with DoNotTransfer because Java still owns the list reference it passed.
			global::System.Collections.Generic.IList<global::Com.Amap.Api.Fence.GeoFence> geoFenceList = global::Android.Runtime.JavaList<global::Com.Amap.Api.Fence.GeoFence>.FromJniHandle (native_geoFenceList, JniHandleOwnership.DoNotTransfer);
			string customId = JNIEnv.GetString (native_customId, JniHandleOwnership.DoNotTransfer);
			__this.OnGeoFenceCreateFinished (geoFenceList, errorCode, customId);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the forward geocode result entry.
		/// </summary>
		static Delegate cb_onGeocodeSearched_Lcom_amap_api_services_geocoder_GeocodeResult_I;
#pragma warning disable 0169
		static Delegate GetOnGeocodeSearched_Lcom_amap_api_services_geocoder_GeocodeResult_IHandler ()
		{
			if (cb_onGeocodeSearched_Lcom_amap_api_services_geocoder_GeocodeResult_I == null)
				cb_onGeocodeSearched_Lcom_amap_api_services_geocoder_GeocodeResult_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_OnGeocodeSearched_Lcom_amap_api_services_geocoder_GeocodeResult_I);
			return cb_onGeocodeSearched_Lcom_amap_api_services_geocoder_GeocodeResult_I;
		}

		/// <summary>
		/// Entry point for geocode results. It wraps the result object and passes the int status i
		/// through to the virtual OnGeocodeSearched.
		/// </summary>
		static void n_OnGeocodeSearched_Lcom_amap_api_services_geocoder_GeocodeResult_I (IntPtr jnienv, IntPtr native__this, IntPtr native_geocodeResult, int i)
		{
			global::Com.Renveto.Widget.Gdmapkit.GDGeoFenceRoundActivity __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Gdmapkit.GDGeoFenceRoundActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Services.Geocoder.GeocodeResult geocodeResult = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Geocoder.GeocodeResult> (native_geocodeResult, JniHandleOwnership.DoNotTransfer);
			__this.OnGeocodeSearched (geocodeResult, i);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for location updates, created on first request.
		/// </summary>
		static Delegate cb_onLocationChanged_Lcom_amap_api_location_AMapLocation_;
#pragma warning disable 0169
		static Delegate GetOnLocationChanged_Lcom_amap_api_location_AMapLocation_Handler ()
		{
			if (cb_onLocationChanged_Lcom_amap_api_location_AMapLocation_ == null)
				cb_onLocationChanged_Lcom_amap_api_location_AMapLocation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnLocationChanged_Lcom_amap_api_location_AMapLocation_);
			return cb_onLocationChanged_Lcom_amap_api_location_AMapLocation_;
		}

		/// <summary>
		/// Entry point for location updates. It wraps the location object and dispatches to
		/// OnLocationChanged, where a managed override receives it.
		/// </summary>
		static void n_OnLocationChanged_Lcom_amap_api_location_AMapLocation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_amapLocation)
		{
			global::Com.Renveto.Widget.Gdmapkit.GDGeoFenceRoundActivity __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Gdmapkit.GDGeoFenceRoundActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Location.AMapLocation amapLocation = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Location.AMapLocation> (native_amapLocation, JniHandleOwnership.DoNotTransfer);
			__this.OnLocationChanged (amapLocation);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for map clicks. Unlike the listener interfaces in the class declaration,
		/// onMapClick is bound only as a virtual method of this class.
		/// </summary>
		static Delegate cb_onMapClick_Lcom_amap_api_maps_model_LatLng_;
#pragma warning disable 0169
		static Delegate GetOnMapClick_Lcom_amap_api_maps_model_LatLng_Handler ()
		{
			if (cb_onMapClick_Lcom_amap_api_maps_model_LatLng_ == null)
				cb_onMapClick_Lcom_amap_api_maps_model_LatLng_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnMapClick_Lcom_amap_api_maps_model_LatLng_);
			return cb_onMapClick_Lcom_amap_api_maps_model_LatLng_;
		}

		/// <summary>
		/// Entry point for map clicks: the tapped position arrives as a Java LatLng and is wrapped
		/// before dispatch.
		/// </summary>
		static void n_OnMapClick_Lcom_amap_api_maps_model_LatLng_ (IntPtr jnienv, IntPtr native__this, IntPtr native_latLng)
		{
			global::Com.Renveto.Widget.Gdmapkit.GDGeoFenceRoundActivity __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Gdmapkit.GDGeoFenceRoundActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Maps.Model.LatLng latLng = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLng> (native_latLng, JniHandleOwnership.DoNotTransfer);
			__this.OnMapClick (latLng);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the reverse geocode result entry.
		/// </summary>
		static Delegate cb_onRegeocodeSearched_Lcom_amap_api_services_geocoder_RegeocodeResult_I;
#pragma warning disable 0169
		static Delegate GetOnRegeocodeSearched_Lcom_amap_api_services_geocoder_RegeocodeResult_IHandler ()
		{
			if (cb_onRegeocodeSearched_Lcom_amap_api_services_geocoder_RegeocodeResult_I == null)
				cb_onRegeocodeSearched_Lcom_amap_api_services_geocoder_RegeocodeResult_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_OnRegeocodeSearched_Lcom_amap_api_services_geocoder_RegeocodeResult_I);
			return cb_onRegeocodeSearched_Lcom_amap_api_services_geocoder_RegeocodeResult_I;
		}

		/// <summary>
		/// Entry point for reverse geocode results; rCode is passed through as the int status Java
		/// supplied.
		/// </summary>
		static void n_OnRegeocodeSearched_Lcom_amap_api_services_geocoder_RegeocodeResult_I (IntPtr jnienv, IntPtr native__this, IntPtr native_result, int rCode)
		{
			global::Com.Renveto.Widget.Gdmapkit.GDGeoFenceRoundActivity __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Gdmapkit.GDGeoFenceRoundActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Services.Geocoder.RegeocodeResult result = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Geocoder.RegeocodeResult> (native_result, JniHandleOwnership.DoNotTransfer);
			__this.OnRegeocodeSearched (result, rCode);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for setFenceRadius, whose native entry takes a float by value.
		/// </summary>
		static Delegate cb_setFenceRadius_F;
#pragma warning disable 0169
		static Delegate GetSetFenceRadius_FHandler ()
		{
			if (cb_setFenceRadius_F == null)
				cb_setFenceRadius_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_SetFenceRadius_F);
			return cb_setFenceRadius_F;
		}

		/// <summary>
		/// The radius needs no conversion because the float arrives as a JNI primitive; only the
		/// receiver is resolved.
		/// </summary>
		static void n_SetFenceRadius_F (IntPtr jnienv, IntPtr native__this, float fenceRadius)
		{
			global::Com.Renveto.Widget.Gdmapkit.GDGeoFenceRoundActivity __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Gdmapkit.GDGeoFenceRoundActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetFenceRadius (fenceRadius);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='GDGeoFenceRoundActivity']/method[@name='activate' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.LocationSource.OnLocationChangedListener']]"
		[Register ("activate", "(Lcom/amap/api/maps/LocationSource$OnLocationChangedListener;)V", "GetActivate_Lcom_amap_api_maps_LocationSource_OnLocationChangedListener_Handler")]
		public virtual unsafe void Activate (global::Com.Amap.Api.Maps.ILocationSourceOnLocationChangedListener listener)
		{
			// Calls Java's activate with the listener's handle; the try/finally exists only for
			// the KeepAlive below.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener is sent to Java as a null reference instead of failing on the
				// cast.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("activate.(Lcom/amap/api/maps/LocationSource$OnLocationChangedListener;)V", this, __args);
			} finally {
				// Keeps the listener wrapper alive until the JNI call returns, so its handle
				// cannot be released while Java is still using it.
				global::System.GC.KeepAlive (listener);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='GDGeoFenceRoundActivity']/method[@name='deactivate' and count(parameter)=0]"
		[Register ("deactivate", "()V", "GetDeactivateHandler")]
		public virtual unsafe void Deactivate ()
		{
			// No arguments, so there is nothing to keep alive or release around the call.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("deactivate.()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='GDGeoFenceRoundActivity']/method[@name='onClick' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register ("onClick", "(Landroid/view/View;)V", "GetOnClick_Landroid_view_View_Handler")]
		public virtual unsafe void OnClick (global::Android.Views.View v)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null view is passed to Java as a null reference.
				__args [0] = new JniArgumentValue (v == null ? IntPtr.Zero : ((global::Java.Lang.Object) v).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onClick.(Landroid/view/View;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (v);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='GDGeoFenceRoundActivity']/method[@name='onGeoFenceCreateFinished' and count(parameter)=3 and parameter[1][@type='java.util.List&lt;com.amap.api.fence.GeoFence&gt;'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("onGeoFenceCreateFinished", "(Ljava/util/List;ILjava/lang/String;)V", "GetOnGeoFenceCreateFinished_Ljava_util_List_ILjava_lang_String_Handler")]
		public virtual unsafe void OnGeoFenceCreateFinished (global::System.Collections.Generic.IList<global::Com.Amap.Api.Fence.GeoFence> geoFenceList, int errorCode, string customId)
		{
			// Both arguments become new local references that this method owns. The object
			// parameters of the other methods, by contrast, are passed by their existing handles.
			IntPtr native_geoFenceList = global::Android.Runtime.JavaList<global::Com.Amap.Api.Fence.GeoFence>.ToLocalJniHandle (geoFenceList);
			IntPtr native_customId = JNIEnv.NewString (customId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_geoFenceList);
				__args [1] = new JniArgumentValue (errorCode);
				__args [2] = new JniArgumentValue (native_customId);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onGeoFenceCreateFinished.(Ljava/util/List;ILjava/lang/String;)V", this, __args);
			} finally {
				// Both local references are deleted even if the Java call throws, so repeated
				// calls do not fill the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_geoFenceList);
				JNIEnv.DeleteLocalRef (native_customId);
			// Keeps the managed list alive through the call. customId needs no such step because a
			// Java string was already made from it.
			global::System.GC.KeepAlive (geoFenceList);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='GDGeoFenceRoundActivity']/method[@name='onGeocodeSearched' and count(parameter)=2 and parameter[1][@type='com.amap.api.services.geocoder.GeocodeResult'] and parameter[2][@type='int']]"
		[Register ("onGeocodeSearched", "(Lcom/amap/api/services/geocoder/GeocodeResult;I)V", "GetOnGeocodeSearched_Lcom_amap_api_services_geocoder_GeocodeResult_IHandler")]
		public virtual unsafe void OnGeocodeSearched (global::Com.Amap.Api.Services.Geocoder.GeocodeResult geocodeResult, int i)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null result is sent to Java as a null reference, and the int i goes through as
				// a primitive argument.
				__args [0] = new JniArgumentValue (geocodeResult == null ? IntPtr.Zero : geocodeResult.Handle);
				__args [1] = new JniArgumentValue (i);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onGeocodeSearched.(Lcom/amap/api/services/geocoder/GeocodeResult;I)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (geocodeResult);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='GDGeoFenceRoundActivity']/method[@name='onLocationChanged' and count(parameter)=1 and parameter[1][@type='com.amap.api.location.AMapLocation']]"
		[Register ("onLocationChanged", "(Lcom/amap/api/location/AMapLocation;)V", "GetOnLocationChanged_Lcom_amap_api_location_AMapLocation_Handler")]
		public virtual unsafe void OnLocationChanged (global::Com.Amap.Api.Location.AMapLocation amapLocation)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((amapLocation == null) ? IntPtr.Zero : ((global::Java.Lang.Object) amapLocation).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onLocationChanged.(Lcom/amap/api/location/AMapLocation;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (amapLocation);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='GDGeoFenceRoundActivity']/method[@name='onMapClick' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.LatLng']]"
		[Register ("onMapClick", "(Lcom/amap/api/maps/model/LatLng;)V", "GetOnMapClick_Lcom_amap_api_maps_model_LatLng_Handler")]
		public virtual unsafe void OnMapClick (global::Com.Amap.Api.Maps.Model.LatLng latLng)
		{
			// Sends the LatLng handle to Java's onMapClick; the KeepAlive in finally holds the
			// wrapper until the call returns.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (latLng == null ? IntPtr.Zero : latLng.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onMapClick.(Lcom/amap/api/maps/model/LatLng;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (latLng);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='GDGeoFenceRoundActivity']/method[@name='onRegeocodeSearched' and count(parameter)=2 and parameter[1][@type='com.amap.api.services.geocoder.RegeocodeResult'] and parameter[2][@type='int']]"
		[Register ("onRegeocodeSearched", "(Lcom/amap/api/services/geocoder/RegeocodeResult;I)V", "GetOnRegeocodeSearched_Lcom_amap_api_services_geocoder_RegeocodeResult_IHandler")]
		public virtual unsafe void OnRegeocodeSearched (global::Com.Amap.Api.Services.Geocoder.RegeocodeResult result, int rCode)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (result == null ? IntPtr.Zero : result.Handle);
				// rCode is passed as a JNI int with no translation.
				__args [1] = new JniArgumentValue (rCode);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onRegeocodeSearched.(Lcom/amap/api/services/geocoder/RegeocodeResult;I)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (result);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='GDGeoFenceRoundActivity']/method[@name='setFenceRadius' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("setFenceRadius", "(F)V", "GetSetFenceRadius_FHandler")]
		public virtual unsafe void SetFenceRadius (float fenceRadius)
		{
			// A float argument needs no reference management, so there is no try/finally and no
			// KeepAlive.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (fenceRadius);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setFenceRadius.(F)V", this, __args);
		}

	}
}
