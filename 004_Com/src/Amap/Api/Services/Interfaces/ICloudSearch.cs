/*
 * Binds a Java cloud-search interface whose three methods all return void. A query or a pair of
 * strings goes in, and the listener set through SetOnCloudSearchListener is the interface's only
 * channel for anything coming back.
 */
using System;
using Android.Runtime;

namespace Com.Amap.Api.Services.Interfaces
{
	[global::Android.Runtime.Register ("com/amap/api/services/interfaces/ICloudSearch", "", "Com.Amap.Api.Services.Interfaces.ICloudSearchInvoker")]
	public partial interface ICloudSearch : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// "CloudSearch$Query" in the signature is the Java nested class Query inside CloudSearch,
		/// bound here as CloudSearch.Query.
		/// </summary>
		[global::Android.Runtime.Register ("searchCloudAsyn", "(Lcom/amap/api/services/cloud/CloudSearch$Query;)V", "GetSearchCloudAsyn_Lcom_amap_api_services_cloud_CloudSearch_Query_Handler:Com.Amap.Api.Services.Interfaces.ICloudSearchInvoker, Shared.Droid.QualaZo")]
		void SearchCloudAsyn (global::Com.Amap.Api.Services.Cloud.CloudSearch.Query p0);

		[global::Android.Runtime.Register ("searchCloudDetailAsyn", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSearchCloudDetailAsyn_Ljava_lang_String_Ljava_lang_String_Handler:Com.Amap.Api.Services.Interfaces.ICloudSearchInvoker, Shared.Droid.QualaZo")]
		void SearchCloudDetailAsyn (string p0, string p1);

		/// <summary>
		/// The parameter is an interface type, so a managed class implementing
		/// IOnCloudSearchListener can be passed and receive Java's callbacks.
		/// </summary>
		[global::Android.Runtime.Register ("setOnCloudSearchListener", "(Lcom/amap/api/services/cloud/CloudSearch$OnCloudSearchListener;)V", "GetSetOnCloudSearchListener_Lcom_amap_api_services_cloud_CloudSearch_OnCloudSearchListener_Handler:Com.Amap.Api.Services.Interfaces.ICloudSearchInvoker, Shared.Droid.QualaZo")]
		void SetOnCloudSearchListener (global::Com.Amap.Api.Services.Cloud.CloudSearch.IOnCloudSearchListener p0);
	}
}
