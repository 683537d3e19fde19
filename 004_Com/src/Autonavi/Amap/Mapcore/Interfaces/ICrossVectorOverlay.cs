using Android.Runtime;
using Com.Autonavi.AE.Gmap.Gloverlay;
using System;

namespace Com.Autonavi.Amap.Mapcore.Interfaces
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='ICrossVectorOverlay']"
    [Register("com/autonavi/amap/mapcore/interfaces/ICrossVectorOverlay", "", "Com.Autonavi.Amap.Mapcore.Interfaces.ICrossVectorOverlayInvoker")]
    public partial interface ICrossVectorOverlay : IJavaObject, IDisposable, global::Java.Interop.IJavaPeerable
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='ICrossVectorOverlay']/method[@name='remove' and count(parameter)=0]"
        [Register("remove", "()V", "GetRemoveHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ICrossVectorOverlayInvoker, Shared.Droid.QualaZo")]
        void Remove();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='ICrossVectorOverlay']/method[@name='setAttribute' and count(parameter)=1 and parameter[1][@type='com.autonavi.ae.gmap.gloverlay.AVectorCrossAttr']]"
        [Register("setAttribute", "(Lcom/autonavi/ae/gmap/gloverlay/AVectorCrossAttr;)V", "GetSetAttribute_Lcom_autonavi_ae_gmap_gloverlay_AVectorCrossAttr_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.ICrossVectorOverlayInvoker, Shared.Droid.QualaZo")]
        void SetAttribute(global::Com.Autonavi.AE.Gmap.Gloverlay.AVectorCrossAttr p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='ICrossVectorOverlay']/method[@name='setData' and count(parameter)=1 and parameter[1][@type='byte[]']]"
        [Register("setData", "([B)I", "GetSetData_arrayBHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ICrossVectorOverlayInvoker, Shared.Droid.QualaZo")]
        int SetData(byte[] p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='ICrossVectorOverlay']/method[@name='setGenerateCrossImageListener' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.CrossOverlay.GenerateCrossImageListener']]"
        [Register("setGenerateCrossImageListener", "(Lcom/amap/api/maps/model/CrossOverlay$GenerateCrossImageListener;)V", "GetSetGenerateCrossImageListener_Lcom_amap_api_maps_model_CrossOverlay_GenerateCrossImageListener_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.ICrossVectorOverlayInvoker, Shared.Droid.QualaZo")]
        void SetGenerateCrossImageListener(global::Com.Amap.Api.Maps.Model.CrossOverlay.IGenerateCrossImageListener p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='ICrossVectorOverlay']/method[@name='setImageMode' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register("setImageMode", "(Z)V", "GetSetImageMode_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ICrossVectorOverlayInvoker, Shared.Droid.QualaZo")]
        void SetImageMode(bool p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='ICrossVectorOverlay']/method[@name='setVisible' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register("setVisible", "(Z)V", "GetSetVisible_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ICrossVectorOverlayInvoker, Shared.Droid.QualaZo")]
        void SetVisible(bool p0);
    }
}
