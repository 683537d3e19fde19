using Android.Runtime;
using Com.Autonavi.Base.Amap.Api.Mapcore.Overlays;
using Java.Interop;
using System;
using System.Collections.Generic;

namespace Com.Autonavi.Base.Amap.Api.Mapcore.Overlays
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='IPolylineDelegate']"
	[Register("com/autonavi/base/amap/api/mapcore/overlays/IPolylineDelegate", "", "Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.IPolylineDelegateInvoker")]
	public interface IPolylineDelegate : global::Com.Autonavi.Amap.Mapcore.Interfaces.IPolyline, global::Com.Autonavi.Amap.Mapcore.Interfaces.IOverlay, IOverlayDelegate, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='IPolylineDelegate']/method[@name='contains' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.LatLng']]"
		[Register("contains", "(Lcom/amap/api/maps/model/LatLng;)Z", "GetContains_Lcom_amap_api_maps_model_LatLng_Handler:Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.IPolylineDelegateInvoker, Shared.Droid.QualaZo")]
		bool Contains(global::Com.Amap.Api.Maps.Model.LatLng p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='IPolylineDelegate']/method[@name='reLoadTexture' and count(parameter)=0]"
		[Register("reLoadTexture", "()V", "GetReLoadTextureHandler:Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.IPolylineDelegateInvoker, Shared.Droid.QualaZo")]
		void ReLoadTexture();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='IPolylineDelegate']/method[@name='setColorValues' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.Integer&gt;']]"
		[Register("setColorValues", "(Ljava/util/List;)V", "GetSetColorValues_Ljava_util_List_Handler:Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.IPolylineDelegateInvoker, Shared.Droid.QualaZo")]
		void SetColorValues([global::Android.Runtime.GeneratedEnumerableAttribute(typeof(global::Java.Lang.Integer))] IList<global::Java.Lang.Integer> p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='IPolylineDelegate']/method[@name='setCustomTextureList' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.amap.api.maps.model.BitmapDescriptor&gt;']]"
		[Register("setCustomTextureList", "(Ljava/util/List;)V", "GetSetCustomTextureList_Ljava_util_List_Handler:Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.IPolylineDelegateInvoker, Shared.Droid.QualaZo")]
		void SetCustomTextureList([global::Android.Runtime.GeneratedEnumerableAttribute(typeof(global::Com.Amap.Api.Maps.Model.BitmapDescriptor))] IList<global::Com.Amap.Api.Maps.Model.BitmapDescriptor> p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='IPolylineDelegate']/method[@name='useGradient' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register("useGradient", "(Z)V", "GetUseGradient_ZHandler:Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.IPolylineDelegateInvoker, Shared.Droid.QualaZo")]
		void UseGradient(bool p0);
	}
}
