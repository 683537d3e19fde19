using System.Collections.Generic;
using Android.Runtime;

namespace Com.Autonavi.Amap.Mapcore.Interfaces
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolyline']"
	[Register ("com/autonavi/amap/mapcore/interfaces/IPolyline", "", "Com.Autonavi.Amap.Mapcore.Interfaces.IPolylineInvoker")]
	public interface IPolyline : global::Com.Autonavi.Amap.Mapcore.Interfaces.IOverlay {
		
		/// <summary>
		/// Raw Java int color, exchanged through the descriptor "(I)V".
		/// </summary>
		int Color {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolyline']/method[@name='getColor' and count(parameter)=0]"
			[Register ("getColor", "()I", "GetGetColorHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolylineInvoker, Shared.Droid.QualaZo")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolyline']/method[@name='setColor' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setColor", "(I)V", "GetSetColor_IHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolylineInvoker, Shared.Droid.QualaZo")] set;
		}
		
		/// <summary>
		/// Java bean pair isDottedLine and setDottedLine, exposed as a single bool property.
		/// </summary>
		bool DottedLine {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolyline']/method[@name='isDottedLine' and count(parameter)=0]"
			[Register ("isDottedLine", "()Z", "GetIsDottedLineHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolylineInvoker, Shared.Droid.QualaZo")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolyline']/method[@name='setDottedLine' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setDottedLine", "(Z)V", "GetSetDottedLine_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolylineInvoker, Shared.Droid.QualaZo")] set;
		}
		
		/// <summary>
		/// Java bean pair isGeodesic and setGeodesic, exposed as a single bool property.
		/// </summary>
		bool Geodesic {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolyline']/method[@name='isGeodesic' and count(parameter)=0]"
			[Register ("isGeodesic", "()Z", "GetIsGeodesicHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolylineInvoker, Shared.Droid.QualaZo")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolyline']/method[@name='setGeodesic' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setGeodesic", "(Z)V", "GetSetGeodesic_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolylineInvoker, Shared.Droid.QualaZo")] set;
		}
		
		/// <summary>
		/// Gets or replaces the whole PolylineOptions peer in a single JNI call.
		/// </summary>
		global::Com.Amap.Api.Maps.Model.PolylineOptions Options {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolyline']/method[@name='getOptions' and count(parameter)=0]"
			[Register ("getOptions", "()Lcom/amap/api/maps/model/PolylineOptions;", "GetGetOptionsHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolylineInvoker, Shared.Droid.QualaZo")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolyline']/method[@name='setOptions' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.PolylineOptions']]"
			[Register ("setOptions", "(Lcom/amap/api/maps/model/PolylineOptions;)V", "GetSetOptions_Lcom_amap_api_maps_model_PolylineOptions_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolylineInvoker, Shared.Droid.QualaZo")] set;
		}
		
		/// <summary>
		/// Untyped java.util.List on the Java side; the LatLng element type is enforced only by the
		/// managed signature.
		/// </summary>
		System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.LatLng> Points {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolyline']/method[@name='getPoints' and count(parameter)=0]"
			[Register ("getPoints", "()Ljava/util/List;", "GetGetPointsHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolylineInvoker, Shared.Droid.QualaZo")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolyline']/method[@name='setPoints' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
			[Register ("setPoints", "(Ljava/util/List;)V", "GetSetPoints_Ljava_util_List_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolylineInvoker, Shared.Droid.QualaZo")] set;
		}
		
		/// <summary>
		/// Float ratio passed through unchanged; the binding does not clamp it.
		/// </summary>
		float ShownRatio {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolyline']/method[@name='getShownRatio' and count(parameter)=0]"
			[Register ("getShownRatio", "()F", "GetGetShownRatioHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolylineInvoker, Shared.Droid.QualaZo")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolyline']/method[@name='setShownRatio' and count(parameter)=1 and parameter[1][@type='float']]"
			[Register ("setShownRatio", "(F)V", "GetSetShownRatio_FHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolylineInvoker, Shared.Droid.QualaZo")] set;
		}
		
		/// <summary>
		/// Float width passed through unchanged to Java.
		/// </summary>
		float Width {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolyline']/method[@name='getWidth' and count(parameter)=0]"
			[Register ("getWidth", "()F", "GetGetWidthHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolylineInvoker, Shared.Droid.QualaZo")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolyline']/method[@name='setWidth' and count(parameter)=1 and parameter[1][@type='float']]"
			[Register ("setWidth", "(F)V", "GetSetWidth_FHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolylineInvoker, Shared.Droid.QualaZo")] set;
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolyline']/method[@name='getNearestLatLng' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.LatLng']]"
		[Register ("getNearestLatLng", "(Lcom/amap/api/maps/model/LatLng;)Lcom/amap/api/maps/model/LatLng;", "GetGetNearestLatLng_Lcom_amap_api_maps_model_LatLng_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolylineInvoker, Shared.Droid.QualaZo")]
		global::Com.Amap.Api.Maps.Model.LatLng GetNearestLatLng (global::Com.Amap.Api.Maps.Model.LatLng p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolyline']/method[@name='setCustemTextureIndex' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
		[Register ("setCustemTextureIndex", "(Ljava/util/List;)V", "GetSetCustemTextureIndex_Ljava_util_List_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolylineInvoker, Shared.Droid.QualaZo")]
		void SetCustemTextureIndex (System.Collections.Generic.IList<global::Java.Lang.Integer> p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolyline']/method[@name='setCustomTexture' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.BitmapDescriptor']]"
		[Register ("setCustomTexture", "(Lcom/amap/api/maps/model/BitmapDescriptor;)V", "GetSetCustomTexture_Lcom_amap_api_maps_model_BitmapDescriptor_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolylineInvoker, Shared.Droid.QualaZo")]
		void SetCustomTexture (global::Com.Amap.Api.Maps.Model.BitmapDescriptor p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolyline']/method[@name='setCustomTextureList' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
		[Register ("setCustomTextureList", "(Ljava/util/List;)V", "GetSetCustomTextureList_Ljava_util_List_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolylineInvoker, Shared.Droid.QualaZo")]
		void SetCustomTextureList (System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.BitmapDescriptor> p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolyline']/method[@name='setShowRange' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[Register ("setShowRange", "(FF)V", "GetSetShowRange_FFHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolylineInvoker, Shared.Droid.QualaZo")]
		void SetShowRange (float p0, float p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolyline']/method[@name='setTransparency' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("setTransparency", "(F)V", "GetSetTransparency_FHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolylineInvoker, Shared.Droid.QualaZo")]
		void SetTransparency (float p0);

	}
}
