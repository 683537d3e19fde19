/*
 * Binds a Java geocoding interface with two lookups, one taking a RegeocodeQuery and one a
 * GeocodeQuery. Each comes in a blocking form that returns its result and an Asyn-named form that
 * returns void. The void forms give nothing back to the caller directly; the listener set via
 * SetOnGeocodeSearchListener is the interface's only other output path.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Amap.Api.Services.Interfaces
{
	[global::Android.Runtime.Register ("com/amap/api/services/interfaces/IGeocodeSearch", "", "Com.Amap.Api.Services.Interfaces.IGeocodeSearchInvoker")]
	public partial interface IGeocodeSearch : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// Takes a RegeocodeQuery and returns a single RegeocodeAddress, whereas
		/// GetFromLocationName takes a GeocodeQuery and returns a list.
		/// </summary>
		[global::Android.Runtime.Register ("getFromLocation", "(Lcom/amap/api/services/geocoder/RegeocodeQuery;)Lcom/amap/api/services/geocoder/RegeocodeAddress;", "GetGetFromLocation_Lcom_amap_api_services_geocoder_RegeocodeQuery_Handler:Com.Amap.Api.Services.Interfaces.IGeocodeSearchInvoker, Shared.Droid.QualaZo")]
		global::Com.Amap.Api.Services.Geocoder.RegeocodeAddress GetFromLocation (global::Com.Amap.Api.Services.Geocoder.RegeocodeQuery p0);

		/// <summary>
		/// Same RegeocodeQuery input as GetFromLocation, but the signature ends in V, so no address
		/// is returned from the call itself.
		/// </summary>
		[global::Android.Runtime.Register ("getFromLocationAsyn", "(Lcom/amap/api/services/geocoder/RegeocodeQuery;)V", "GetGetFromLocationAsyn_Lcom_amap_api_services_geocoder_RegeocodeQuery_Handler:Com.Amap.Api.Services.Interfaces.IGeocodeSearchInvoker, Shared.Droid.QualaZo")]
		void GetFromLocationAsyn (global::Com.Amap.Api.Services.Geocoder.RegeocodeQuery p0);

		/// <summary>
		/// Java returns java.util.List, which the binding exposes as IList&lt;GeocodeAddress&gt;,
		/// with each element a GeocodeAddress peer over the Java object.
		/// </summary>
		[global::Android.Runtime.Register ("getFromLocationName", "(Lcom/amap/api/services/geocoder/GeocodeQuery;)Ljava/util/List;", "GetGetFromLocationName_Lcom_amap_api_services_geocoder_GeocodeQuery_Handler:Com.Amap.Api.Services.Interfaces.IGeocodeSearchInvoker, Shared.Droid.QualaZo")]
		global::System.Collections.Generic.IList<global::Com.Amap.Api.Services.Geocoder.GeocodeAddress> GetFromLocationName (global::Com.Amap.Api.Services.Geocoder.GeocodeQuery p0);

		[global::Android.Runtime.Register ("getFromLocationNameAsyn", "(Lcom/amap/api/services/geocoder/GeocodeQuery;)V", "GetGetFromLocationNameAsyn_Lcom_amap_api_services_geocoder_GeocodeQuery_Handler:Com.Amap.Api.Services.Interfaces.IGeocodeSearchInvoker, Shared.Droid.QualaZo")]
		void GetFromLocationNameAsyn (global::Com.Amap.Api.Services.Geocoder.GeocodeQuery p0);

		[global::Android.Runtime.Register ("setOnGeocodeSearchListener", "(Lcom/amap/api/services/geocoder/GeocodeSearch$OnGeocodeSearchListener;)V", "GetSetOnGeocodeSearchListener_Lcom_amap_api_services_geocoder_GeocodeSearch_OnGeocodeSearchListener_Handler:Com.Amap.Api.Services.Interfaces.IGeocodeSearchInvoker, Shared.Droid.QualaZo")]
		void SetOnGeocodeSearchListener (global::Com.Amap.Api.Services.Geocoder.GeocodeSearch.IOnGeocodeSearchListener p0);
	}
}
