/*
 * Binds a Java POI-search interface. SearchPOI and SearchPOIAsyn take no arguments, so any query
 * they act on has to come from state on the object, which the Query, Bound and Language properties
 * expose as Java getter and setter pairs. The by-id calls take a string instead. Blocking calls
 * return their result, while the Asyn-named ones return void, leaving the listener set through
 * SetOnPoiSearchListener as the interface's only output path for them.
 */
using System;
using Android.Runtime;

namespace Com.Amap.Api.Services.Interfaces
{
	[global::Android.Runtime.Register ("com/amap/api/services/interfaces/IPoiSearch", "", "Com.Amap.Api.Services.Interfaces.IPoiSearchInvoker")]
	public partial interface IPoiSearch : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		/// <summary>
		/// Getter and setter are registered separately, each with its own Java name and signature,
		/// so this one property pairs Java getBound() with setBound(PoiSearch$SearchBound).
		/// </summary>
		global::Com.Amap.Api.Services.Poisearch.PoiSearch.SearchBound Bound {
			[global::Android.Runtime.Register ("getBound", "()Lcom/amap/api/services/poisearch/PoiSearch$SearchBound;", "GetGetBoundHandler:Com.Amap.Api.Services.Interfaces.IPoiSearchInvoker, Shared.Droid.QualaZo")]
			get;
			[global::Android.Runtime.Register ("setBound", "(Lcom/amap/api/services/poisearch/PoiSearch$SearchBound;)V", "GetSetBound_Lcom_amap_api_services_poisearch_PoiSearch_SearchBound_Handler:Com.Amap.Api.Services.Interfaces.IPoiSearchInvoker, Shared.Droid.QualaZo")]
			set;
		}

		/// <summary>
		/// Java String in both directions; a .NET string set here is marshalled to
		/// java.lang.String.
		/// </summary>
		string Language {
			[global::Android.Runtime.Register ("getLanguage", "()Ljava/lang/String;", "GetGetLanguageHandler:Com.Amap.Api.Services.Interfaces.IPoiSearchInvoker, Shared.Droid.QualaZo")]
			get;
			[global::Android.Runtime.Register ("setLanguage", "(Ljava/lang/String;)V", "GetSetLanguage_Ljava_lang_String_Handler:Com.Amap.Api.Services.Interfaces.IPoiSearchInvoker, Shared.Droid.QualaZo")]
			set;
		}

		global::Com.Amap.Api.Services.Poisearch.PoiSearch.Query Query {
			[global::Android.Runtime.Register ("getQuery", "()Lcom/amap/api/services/poisearch/PoiSearch$Query;", "GetGetQueryHandler:Com.Amap.Api.Services.Interfaces.IPoiSearchInvoker, Shared.Droid.QualaZo")]
			get;
			[global::Android.Runtime.Register ("setQuery", "(Lcom/amap/api/services/poisearch/PoiSearch$Query;)V", "GetSetQuery_Lcom_amap_api_services_poisearch_PoiSearch_Query_Handler:Com.Amap.Api.Services.Interfaces.IPoiSearchInvoker, Shared.Droid.QualaZo")]
			set;
		}

		/// <summary>
		/// "()L...PoiResult;": no arguments, and a PoiResult comes back directly, unlike
		/// SearchPOIAsyn.
		/// </summary>
		[global::Android.Runtime.Register ("searchPOI", "()Lcom/amap/api/services/poisearch/PoiResult;", "GetSearchPOIHandler:Com.Amap.Api.Services.Interfaces.IPoiSearchInvoker, Shared.Droid.QualaZo")]
		global::Com.Amap.Api.Services.Poisearch.PoiResult SearchPOI ();

		[global::Android.Runtime.Register ("searchPOIAsyn", "()V", "GetSearchPOIAsynHandler:Com.Amap.Api.Services.Interfaces.IPoiSearchInvoker, Shared.Droid.QualaZo")]
		void SearchPOIAsyn ();

		/// <summary>
		/// Looks up by a string id and returns a single PoiItem; SearchPOIIdAsyn takes the same
		/// string but returns void.
		/// </summary>
		[global::Android.Runtime.Register ("searchPOIId", "(Ljava/lang/String;)Lcom/amap/api/services/core/PoiItem;", "GetSearchPOIId_Ljava_lang_String_Handler:Com.Amap.Api.Services.Interfaces.IPoiSearchInvoker, Shared.Droid.QualaZo")]
		global::Com.Amap.Api.Services.Core.PoiItem SearchPOIId (string p0);

		[global::Android.Runtime.Register ("searchPOIIdAsyn", "(Ljava/lang/String;)V", "GetSearchPOIIdAsyn_Ljava_lang_String_Handler:Com.Amap.Api.Services.Interfaces.IPoiSearchInvoker, Shared.Droid.QualaZo")]
		void SearchPOIIdAsyn (string p0);

		[global::Android.Runtime.Register ("setOnPoiSearchListener", "(Lcom/amap/api/services/poisearch/PoiSearch$OnPoiSearchListener;)V", "GetSetOnPoiSearchListener_Lcom_amap_api_services_poisearch_PoiSearch_OnPoiSearchListener_Handler:Com.Amap.Api.Services.Interfaces.IPoiSearchInvoker, Shared.Droid.QualaZo")]
		void SetOnPoiSearchListener (global::Com.Amap.Api.Services.Poisearch.PoiSearch.IOnPoiSearchListener p0);

	}
}
