/*
 * Binds a Java heat map layer so C# can read and replace its HeatMapLayerOptions and look up the
 * HeatMapItem for a given LatLng. The Options property maps to the getOptions and setOptions pair,
 * and the layer also inherits the IOverlay members.
 */
using Android.Runtime;
using Com.Amap.Api.Maps.Model;
using System;

namespace Com.Autonavi.Amap.Mapcore.Interfaces
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IHeatMapLayer']"
    [Register("com/autonavi/amap/mapcore/interfaces/IHeatMapLayer", "", "Com.Autonavi.Amap.Mapcore.Interfaces.IHeatMapLayerInvoker")]
    public partial interface IHeatMapLayer : IJavaObject, IDisposable, global::Java.Interop.IJavaPeerable, Com.Autonavi.Amap.Mapcore.Interfaces.IOverlay
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IHeatMapLayer']/method[@name='getOptions' and count(parameter)=0]"
        Com.Amap.Api.Maps.Model.HeatMapLayerOptions Options
        {
            // Signature "()Lcom/amap/api/maps/model/HeatMapLayerOptions;": no arguments, one
            // options object returned.
            [Register("getOptions", "()Lcom/amap/api/maps/model/HeatMapLayerOptions;", "GetGetOptionsHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IHeatMapLayerInvoker, Shared.Droid.QualaZo")]
            get;
            // Signature "(Lcom/amap/api/maps/model/HeatMapLayerOptions;)V": one options object in,
            // nothing returned; the declaration puts no null check on it.
            [Register("setOptions", "(Lcom/amap/api/maps/model/HeatMapLayerOptions;)V", "GetSetOptions_Lcom_amap_api_maps_model_HeatMapLayerOptions_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IHeatMapLayerInvoker, Shared.Droid.QualaZo")]
            set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IHeatMapLayer']/method[@name='getHeatMapItem' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.LatLng']]"
        [Register("getHeatMapItem", "(Lcom/amap/api/maps/model/LatLng;)Lcom/amap/api/maps/model/HeatMapItem;", "GetGetHeatMapItem_Lcom_amap_api_maps_model_LatLng_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IHeatMapLayerInvoker, Shared.Droid.QualaZo")]
        Com.Amap.Api.Maps.Model.HeatMapItem GetHeatMapItem(Com.Amap.Api.Maps.Model.LatLng p0);
    }
}
