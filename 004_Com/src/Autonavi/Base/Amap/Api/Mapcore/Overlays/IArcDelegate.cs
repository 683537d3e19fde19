using Android.Runtime;
using Com.Autonavi.Base.Amap.Api.Mapcore.Overlays;
using Java.Interop;
using System;

namespace Com.Autonavi.Base.Amap.Api.Mapcore.Overlays
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='IArcDelegate']"
	[Register("com/autonavi/base/amap/api/mapcore/overlays/IArcDelegate", "", "Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.IArcDelegateInvoker")]
	public interface IArcDelegate : global::Com.Autonavi.Amap.Mapcore.Interfaces.IArc, global::Com.Autonavi.Amap.Mapcore.Interfaces.IOverlay, IOverlayDelegate, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='IArcDelegate']/method[@name='setEnd' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.LatLng']]"
		[Register("setEnd", "(Lcom/amap/api/maps/model/LatLng;)V", "GetSetEnd_Lcom_amap_api_maps_model_LatLng_Handler:Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.IArcDelegateInvoker, Shared.Droid.QualaZo")]
		void SetEnd(global::Com.Amap.Api.Maps.Model.LatLng p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='IArcDelegate']/method[@name='setPassed' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.LatLng']]"
		[Register("setPassed", "(Lcom/amap/api/maps/model/LatLng;)V", "GetSetPassed_Lcom_amap_api_maps_model_LatLng_Handler:Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.IArcDelegateInvoker, Shared.Droid.QualaZo")]
		void SetPassed(global::Com.Amap.Api.Maps.Model.LatLng p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='IArcDelegate']/method[@name='setStart' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.LatLng']]"
		[Register("setStart", "(Lcom/amap/api/maps/model/LatLng;)V", "GetSetStart_Lcom_amap_api_maps_model_LatLng_Handler:Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.IArcDelegateInvoker, Shared.Droid.QualaZo")]
		void SetStart(global::Com.Amap.Api.Maps.Model.LatLng p0);
	}
}
