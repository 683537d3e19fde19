using Android.Runtime;
using System;

namespace Com.Autonavi.Amap.Mapcore
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.amap.mapcore']/interface[@name='Inner_3dMap_locationListener']"
    [Register("com/autonavi/amap/mapcore/Inner_3dMap_locationListener", "", "Com.Autonavi.Amap.Mapcore.IInner_3dMap_locationListenerInvoker")]
    public partial interface IInner_3dMap_locationListener : IJavaObject, IDisposable, global::Java.Interop.IJavaPeerable
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore']/interface[@name='Inner_3dMap_locationListener']/method[@name='onLocationChanged' and count(parameter)=1 and parameter[1][@type='com.autonavi.amap.mapcore.Inner_3dMap_location']]"
        [Register("onLocationChanged", "(Lcom/autonavi/amap/mapcore/Inner_3dMap_location;)V", "GetOnLocationChanged_Lcom_autonavi_amap_mapcore_Inner_3dMap_location_Handler:Com.Autonavi.Amap.Mapcore.IInner_3dMap_locationListenerInvoker, Shared.Droid.QualaZo")]
        void OnLocationChanged(global::Com.Autonavi.Amap.Mapcore.Inner_3dMap_location p0);
    }
}
