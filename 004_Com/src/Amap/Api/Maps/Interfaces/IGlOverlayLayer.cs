/*
 * Declares the .NET view of a Java overlay-layer interface, so managed code can call these methods
 * on a Java object and a managed class can implement it for Java to call back. Each member's
 * Register attribute carries the Java method name and JNI signature used to find that method, plus
 * a connector naming a handler on IGlOverlayLayerInvoker in the binding assembly. The methods take
 * option objects, LatLng points or string keys. The interface holds no state of its own; all
 * behaviour lives in the Java object behind the peer.
 */
using System;
using Android.Runtime;

namespace Com.Amap.Api.Maps.Interfaces
{
	[global::Android.Runtime.Register ("com/amap/api/maps/interfaces/IGlOverlayLayer", "", "Com.Amap.Api.Maps.Interfaces.IGlOverlayLayerInvoker")]
	public partial interface IGlOverlayLayer : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		/// <summary>
		/// The registered Java name begins with a capital letter, unlike most methods here, and JNI
		/// lookup matches it exactly, so it must stay as written. The signature takes CircleOptions
		/// and LatLng and ends in Z, a Java boolean, surfaced as bool.
		/// </summary>
		[global::Android.Runtime.Register ("IsCircleContainPoint", "(Lcom/amap/api/maps/model/CircleOptions;Lcom/amap/api/maps/model/LatLng;)Z", "GetIsCircleContainPoint_Lcom_amap_api_maps_model_CircleOptions_Lcom_amap_api_maps_model_LatLng_Handler:Com.Amap.Api.Maps.Interfaces.IGlOverlayLayerInvoker, Shared.Droid.QualaZo")]
		bool IsCircleContainPoint (global::Com.Amap.Api.Maps.Model.CircleOptions p0, global::Com.Amap.Api.Maps.Model.LatLng p1);

		/// <summary>
		/// Same shape as IsCircleContainPoint but takes PolygonOptions; its Java name is likewise
		/// capitalised and must match exactly.
		/// </summary>
		[global::Android.Runtime.Register ("IsPolygonContainsPoint", "(Lcom/amap/api/maps/model/PolygonOptions;Lcom/amap/api/maps/model/LatLng;)Z", "GetIsPolygonContainsPoint_Lcom_amap_api_maps_model_PolygonOptions_Lcom_amap_api_maps_model_LatLng_Handler:Com.Amap.Api.Maps.Interfaces.IGlOverlayLayerInvoker, Shared.Droid.QualaZo")]
		bool IsPolygonContainsPoint (global::Com.Amap.Api.Maps.Model.PolygonOptions p0, global::Com.Amap.Api.Maps.Model.LatLng p1);

		/// <summary>
		/// "(Ljava/lang/String;)I": one string in, a Java int out; the .NET string is marshalled to
		/// java.lang.String for the call.
		/// </summary>
		[global::Android.Runtime.Register ("getCurrentParticleNum", "(Ljava/lang/String;)I", "GetGetCurrentParticleNum_Ljava_lang_String_Handler:Com.Amap.Api.Maps.Interfaces.IGlOverlayLayerInvoker, Shared.Droid.QualaZo")]
		int GetCurrentParticleNum (string p0);

		/// <summary>
		/// Takes a PolylineOptions and a LatLng and returns a LatLng object rather than a bool,
		/// unlike the two point tests above.
		/// </summary>
		[global::Android.Runtime.Register ("getNearestLatLng", "(Lcom/amap/api/maps/model/PolylineOptions;Lcom/amap/api/maps/model/LatLng;)Lcom/amap/api/maps/model/LatLng;", "GetGetNearestLatLng_Lcom_amap_api_maps_model_PolylineOptions_Lcom_amap_api_maps_model_LatLng_Handler:Com.Amap.Api.Maps.Interfaces.IGlOverlayLayerInvoker, Shared.Droid.QualaZo")]
		global::Com.Amap.Api.Maps.Model.LatLng GetNearestLatLng (global::Com.Amap.Api.Maps.Model.PolylineOptions p0, global::Com.Amap.Api.Maps.Model.LatLng p1);

		/// <summary>
		/// The parameter is java.lang.Object, so any Java peer may be passed; callers hand in a
		/// Java.Lang.Object or a subclass, not a plain .NET object.
		/// </summary>
		[global::Android.Runtime.Register ("prepareIcon", "(Ljava/lang/Object;)V", "GetPrepareIcon_Ljava_lang_Object_Handler:Com.Amap.Api.Maps.Interfaces.IGlOverlayLayerInvoker, Shared.Droid.QualaZo")]
		void PrepareIcon (global::Java.Lang.Object p0);

		[global::Android.Runtime.Register ("processCircleHoleOption", "(Lcom/amap/api/maps/model/CircleOptions;)V", "GetProcessCircleHoleOption_Lcom_amap_api_maps_model_CircleOptions_Handler:Com.Amap.Api.Maps.Interfaces.IGlOverlayLayerInvoker, Shared.Droid.QualaZo")]
		void ProcessCircleHoleOption (global::Com.Amap.Api.Maps.Model.CircleOptions p0);

		[global::Android.Runtime.Register ("processPolygonHoleOption", "(Lcom/amap/api/maps/model/PolygonOptions;)V", "GetProcessPolygonHoleOption_Lcom_amap_api_maps_model_PolygonOptions_Handler:Com.Amap.Api.Maps.Interfaces.IGlOverlayLayerInvoker, Shared.Droid.QualaZo")]
		void ProcessPolygonHoleOption (global::Com.Amap.Api.Maps.Model.PolygonOptions p0);

		[global::Android.Runtime.Register ("removeOverlay", "(Ljava/lang/String;)Z", "GetRemoveOverlay_Ljava_lang_String_Handler:Com.Amap.Api.Maps.Interfaces.IGlOverlayLayerInvoker, Shared.Droid.QualaZo")]
		bool RemoveOverlay (string p0);

		/// <summary>
		/// The second argument is typed java.lang.Object, so the value can be any Java peer; which
		/// type fits a given string key is decided on the Java side.
		/// </summary>
		[global::Android.Runtime.Register ("updateOption", "(Ljava/lang/String;Ljava/lang/Object;)V", "GetUpdateOption_Ljava_lang_String_Ljava_lang_Object_Handler:Com.Amap.Api.Maps.Interfaces.IGlOverlayLayerInvoker, Shared.Droid.QualaZo")]
		void UpdateOption (string p0, global::Java.Lang.Object p1);

	}
}
