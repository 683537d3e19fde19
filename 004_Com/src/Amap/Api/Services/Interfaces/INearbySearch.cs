/*
 * Binds a Java nearby-search interface. Searches run either blocking, where SearchNearbyInfo
 * returns a NearbySearchResult, or through void Asyn-named calls. Uploads go either through
 * UploadNearbyInfoAsyn with one UploadInfo, or through the start and stop pair, where the start
 * call takes a callback and an int. Listeners use an add and remove pair rather than a single
 * setter. Destroy maps to Java destroy() and is a separate call from the Dispose inherited via
 * IDisposable, which concerns the .NET peer.
 */
using System;
using Android.Runtime;

namespace Com.Amap.Api.Services.Interfaces
{
	[global::Android.Runtime.Register ("com/amap/api/services/interfaces/INearbySearch", "", "Com.Amap.Api.Services.Interfaces.INearbySearchInvoker")]
	public partial interface INearbySearch : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// Add and remove take the same INearbyListener type; a managed implementation passed here
		/// receives Java's calls through its connector handlers.
		/// </summary>
		[global::Android.Runtime.Register ("addNearbyListener", "(Lcom/amap/api/services/nearby/NearbySearch$NearbyListener;)V", "GetAddNearbyListener_Lcom_amap_api_services_nearby_NearbySearch_NearbyListener_Handler:Com.Amap.Api.Services.Interfaces.INearbySearchInvoker, Shared.Droid.QualaZo")]
		void AddNearbyListener (global::Com.Amap.Api.Services.Nearby.NearbySearch.INearbyListener p0);

		[global::Android.Runtime.Register ("clearUserInfoAsyn", "()V", "GetClearUserInfoAsynHandler:Com.Amap.Api.Services.Interfaces.INearbySearchInvoker, Shared.Droid.QualaZo")]
		void ClearUserInfoAsyn ();

		/// <summary>
		/// Maps Java destroy(); it takes and returns nothing and is not the same call as Dispose.
		/// </summary>
		[global::Android.Runtime.Register ("destroy", "()V", "GetDestroyHandler:Com.Amap.Api.Services.Interfaces.INearbySearchInvoker, Shared.Droid.QualaZo")]
		void Destroy ();

		[global::Android.Runtime.Register ("removeNearbyListener", "(Lcom/amap/api/services/nearby/NearbySearch$NearbyListener;)V", "GetRemoveNearbyListener_Lcom_amap_api_services_nearby_NearbySearch_NearbyListener_Handler:Com.Amap.Api.Services.Interfaces.INearbySearchInvoker, Shared.Droid.QualaZo")]
		void RemoveNearbyListener (global::Com.Amap.Api.Services.Nearby.NearbySearch.INearbyListener p0);

		/// <summary>
		/// Blocking counterpart of SearchNearbyInfoAsyn: same NearbyQuery input, but returns a
		/// NearbySearchResult instead of void.
		/// </summary>
		[global::Android.Runtime.Register ("searchNearbyInfo", "(Lcom/amap/api/services/nearby/NearbySearch$NearbyQuery;)Lcom/amap/api/services/nearby/NearbySearchResult;", "GetSearchNearbyInfo_Lcom_amap_api_services_nearby_NearbySearch_NearbyQuery_Handler:Com.Amap.Api.Services.Interfaces.INearbySearchInvoker, Shared.Droid.QualaZo")]
		global::Com.Amap.Api.Services.Nearby.NearbySearchResult SearchNearbyInfo (global::Com.Amap.Api.Services.Nearby.NearbySearch.NearbyQuery p0);

		[global::Android.Runtime.Register ("searchNearbyInfoAsyn", "(Lcom/amap/api/services/nearby/NearbySearch$NearbyQuery;)V", "GetSearchNearbyInfoAsyn_Lcom_amap_api_services_nearby_NearbySearch_NearbyQuery_Handler:Com.Amap.Api.Services.Interfaces.INearbySearchInvoker, Shared.Droid.QualaZo")]
		void SearchNearbyInfoAsyn (global::Com.Amap.Api.Services.Nearby.NearbySearch.NearbyQuery p0);

		[global::Android.Runtime.Register ("setUserID", "(Ljava/lang/String;)V", "GetSetUserID_Ljava_lang_String_Handler:Com.Amap.Api.Services.Interfaces.INearbySearchInvoker, Shared.Droid.QualaZo")]
		void SetUserID (string p0);

		/// <summary>
		/// Signature "(L...UploadInfoCallback;I)V": a callback object and a Java int go in, and
		/// nothing is returned. StopUploadNearbyInfoAuto takes no arguments, so it cannot name a
		/// callback to stop.
		/// </summary>
		[global::Android.Runtime.Register ("startUploadNearbyInfoAuto", "(Lcom/amap/api/services/nearby/UploadInfoCallback;I)V", "GetStartUploadNearbyInfoAuto_Lcom_amap_api_services_nearby_UploadInfoCallback_IHandler:Com.Amap.Api.Services.Interfaces.INearbySearchInvoker, Shared.Droid.QualaZo")]
		void StartUploadNearbyInfoAuto (global::Com.Amap.Api.Services.Nearby.IUploadInfoCallback p0, int p1);

		[global::Android.Runtime.Register ("stopUploadNearbyInfoAuto", "()V", "GetStopUploadNearbyInfoAutoHandler:Com.Amap.Api.Services.Interfaces.INearbySearchInvoker, Shared.Droid.QualaZo")]
		void StopUploadNearbyInfoAuto ();

		[global::Android.Runtime.Register ("uploadNearbyInfoAsyn", "(Lcom/amap/api/services/nearby/UploadInfo;)V", "GetUploadNearbyInfoAsyn_Lcom_amap_api_services_nearby_UploadInfo_Handler:Com.Amap.Api.Services.Interfaces.INearbySearchInvoker, Shared.Droid.QualaZo")]
		void UploadNearbyInfoAsyn (global::Com.Amap.Api.Services.Nearby.UploadInfo p0);
	}
}
