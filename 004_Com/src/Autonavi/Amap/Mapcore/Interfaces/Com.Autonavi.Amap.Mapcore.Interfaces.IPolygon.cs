using System.Collections.Generic;
using Android.Runtime;

namespace Com.Autonavi.Amap.Mapcore.Interfaces
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolygon']"
	[Register ("com/autonavi/amap/mapcore/interfaces/IPolygon", "", "Com.Autonavi.Amap.Mapcore.Interfaces.IPolygonInvoker")]
	public interface IPolygon : global::Com.Autonavi.Amap.Mapcore.Interfaces.IOverlay {
		
		/// <summary>
		/// Color is passed as a raw Java int, so an Android packed ARGB value must be supplied as
		/// the same signed int.
		/// </summary>
		int FillColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolygon']/method[@name='getFillColor' and count(parameter)=0]"
			[Register ("getFillColor", "()I", "GetGetFillColorHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolygonInvoker, Shared.Droid.QualaZo")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolygon']/method[@name='setFillColor' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setFillColor", "(I)V", "GetSetFillColor_IHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolygonInvoker, Shared.Droid.QualaZo")] set;
		}
		
		/// <summary>
		/// Marshalled as java.util.List in both directions; the generic element type exists only on
		/// the managed side and is not checked by the JNI descriptor.
		/// </summary>
		System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.BaseHoleOptions> HoleOptions {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolygon']/method[@name='getHoleOptions' and count(parameter)=0]"
			[Register ("getHoleOptions", "()Ljava/util/List;", "GetGetHoleOptionsHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolygonInvoker, Shared.Droid.QualaZo")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolygon']/method[@name='setHoleOptions' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
			[Register ("setHoleOptions", "(Ljava/util/List;)V", "GetSetHoleOptions_Ljava_util_List_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolygonInvoker, Shared.Droid.QualaZo")] set;
		}
		
		/// <summary>
		/// Exchanged as an untyped java.util.List of LatLng peers; the descriptor
		/// "(Ljava/util/List;)V" carries no element type.
		/// </summary>
		System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.LatLng> Points {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolygon']/method[@name='getPoints' and count(parameter)=0]"
			[Register ("getPoints", "()Ljava/util/List;", "GetGetPointsHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolygonInvoker, Shared.Droid.QualaZo")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolygon']/method[@name='setPoints' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
			[Register ("setPoints", "(Ljava/util/List;)V", "GetSetPoints_Ljava_util_List_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolygonInvoker, Shared.Droid.QualaZo")] set;
		}
		
		/// <summary>
		/// Raw Java int color, handled the same way as FillColor.
		/// </summary>
		int StrokeColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolygon']/method[@name='getStrokeColor' and count(parameter)=0]"
			[Register ("getStrokeColor", "()I", "GetGetStrokeColorHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolygonInvoker, Shared.Droid.QualaZo")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolygon']/method[@name='setStrokeColor' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setStrokeColor", "(I)V", "GetSetStrokeColor_IHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolygonInvoker, Shared.Droid.QualaZo")] set;
		}
		
		/// <summary>
		/// Float width passed unchanged to Java; any units or limits are decided by the native
		/// implementation.
		/// </summary>
		float StrokeWidth {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolygon']/method[@name='getStrokeWidth' and count(parameter)=0]"
			[Register ("getStrokeWidth", "()F", "GetGetStrokeWidthHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolygonInvoker, Shared.Droid.QualaZo")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolygon']/method[@name='setStrokeWidth' and count(parameter)=1 and parameter[1][@type='float']]"
			[Register ("setStrokeWidth", "(F)V", "GetSetStrokeWidth_FHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolygonInvoker, Shared.Droid.QualaZo")] set;
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IPolygon']/method[@name='contains' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.LatLng']]"
		[Register ("contains", "(Lcom/amap/api/maps/model/LatLng;)Z", "GetContains_Lcom_amap_api_maps_model_LatLng_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IPolygonInvoker, Shared.Droid.QualaZo")]
		bool Contains (global::Com.Amap.Api.Maps.Model.LatLng p0);

	}
}
