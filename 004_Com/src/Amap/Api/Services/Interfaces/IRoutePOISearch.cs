/*
 * Binds a Java route-POI search interface laid out like IPoiSearch. A Query property holds the
 * RoutePOISearchQuery, SearchRoutePOI returns a RoutePOISearchResult, and SearchRoutePOIAsyn
 * returns void.
 */
using System;
using Android.Runtime;

namespace Com.Amap.Api.Services.Interfaces
{
	[global::Android.Runtime.Register ("com/amap/api/services/interfaces/IRoutePOISearch", "", "Com.Amap.Api.Services.Interfaces.IRoutePOISearchInvoker")]
	public partial interface IRoutePOISearch : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		global::Com.Amap.Api.Services.Routepoisearch.RoutePOISearchQuery Query {
			[global::Android.Runtime.Register ("getQuery", "()Lcom/amap/api/services/routepoisearch/RoutePOISearchQuery;", "GetGetQueryHandler:Com.Amap.Api.Services.Interfaces.IRoutePOISearchInvoker, Shared.Droid.QualaZo")]
			get;
			[global::Android.Runtime.Register ("setQuery", "(Lcom/amap/api/services/routepoisearch/RoutePOISearchQuery;)V", "GetSetQuery_Lcom_amap_api_services_routepoisearch_RoutePOISearchQuery_Handler:Com.Amap.Api.Services.Interfaces.IRoutePOISearchInvoker, Shared.Droid.QualaZo")]
			set;
		}

		/// <summary>
		/// Takes no arguments, so any input it uses comes from the object's state, such as the
		/// query assigned through Query.
		/// </summary>
		[global::Android.Runtime.Register ("searchRoutePOI", "()Lcom/amap/api/services/routepoisearch/RoutePOISearchResult;", "GetSearchRoutePOIHandler:Com.Amap.Api.Services.Interfaces.IRoutePOISearchInvoker, Shared.Droid.QualaZo")]
		global::Com.Amap.Api.Services.Routepoisearch.RoutePOISearchResult SearchRoutePOI ();

		[global::Android.Runtime.Register ("searchRoutePOIAsyn", "()V", "GetSearchRoutePOIAsynHandler:Com.Amap.Api.Services.Interfaces.IRoutePOISearchInvoker, Shared.Droid.QualaZo")]
		void SearchRoutePOIAsyn ();

		/// <summary>
		/// The Java name is setRoutePOISearchListener, without the "On" used by the other search
		/// setters here, and the registered name must match Java exactly.
		/// </summary>
		[global::Android.Runtime.Register ("setRoutePOISearchListener", "(Lcom/amap/api/services/routepoisearch/RoutePOISearch$OnRoutePOISearchListener;)V", "GetSetRoutePOISearchListener_Lcom_amap_api_services_routepoisearch_RoutePOISearch_OnRoutePOISearchListener_Handler:Com.Amap.Api.Services.Interfaces.IRoutePOISearchInvoker, Shared.Droid.QualaZo")]
		void SetRoutePOISearchListener (global::Com.Amap.Api.Services.Routepoisearch.RoutePOISearch.IOnRoutePOISearchListener p0);

	}
}
