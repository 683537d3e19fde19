/*
 * Gives C# access to a ground overlay object on the Java side, described by position, bearing,
 * size, transparency and bounds, with an image set through SetImage. Bearing, Position and
 * Transparency are read-write properties backed by Java getter and setter pairs. Width, Height and
 * Bounds have getters only. The registered Java methods that take float and LatLngBounds arguments
 * are the two setDimensions overloads and setPositionFromBounds. Those overloads share one Java
 * name and are told apart by their JNI signatures, "(F)V" for one float and "(FF)V" for two, while
 * C# tells them apart by parameter count. IGroundOverlay extends IOverlay, so it also carries that
 * interface's members.
 */
using Android.Runtime;
using Com.Amap.Api.Maps.Model;
using System;

namespace Com.Autonavi.Amap.Mapcore.Interfaces
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IGroundOverlay']"
    [Register("com/autonavi/amap/mapcore/interfaces/IGroundOverlay", "", "Com.Autonavi.Amap.Mapcore.Interfaces.IGroundOverlayInvoker")]
    public partial interface IGroundOverlay : IJavaObject, IDisposable, global::Java.Interop.IJavaPeerable, Com.Autonavi.Amap.Mapcore.Interfaces.IOverlay
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IGroundOverlay']/method[@name='getBearing' and count(parameter)=0]"
        float Bearing
        {
            // Signature "()F": no arguments, returns a Java float, which maps to C# float.
            [Register("getBearing", "()F", "GetGetBearingHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IGroundOverlayInvoker, Shared.Droid.QualaZo")]
            get;
            // Signature "(F)V": one float in; this declaration does not clamp or wrap the value.
            [Register("setBearing", "(F)V", "GetSetBearing_FHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IGroundOverlayInvoker, Shared.Droid.QualaZo")]
            set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IGroundOverlay']/method[@name='getBounds' and count(parameter)=0]"
        Com.Amap.Api.Maps.Model.LatLngBounds Bounds
        {
            // Only a getter is registered, so Bounds cannot be assigned from C#; the signature
            // returns a com.amap.api.maps.model.LatLngBounds object.
            [Register("getBounds", "()Lcom/amap/api/maps/model/LatLngBounds;", "GetGetBoundsHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IGroundOverlayInvoker, Shared.Droid.QualaZo")]
            get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IGroundOverlay']/method[@name='getHeight' and count(parameter)=0]"
        float Height
        {
            // Read-only from C#: only getHeight is registered, with signature "()F".
            [Register("getHeight", "()F", "GetGetHeightHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IGroundOverlayInvoker, Shared.Droid.QualaZo")]
            get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IGroundOverlay']/method[@name='getPosition' and count(parameter)=0]"
        Com.Amap.Api.Maps.Model.LatLng Position
        {
            // Signature "()Lcom/amap/api/maps/model/LatLng;": no arguments, one LatLng returned.
            [Register("getPosition", "()Lcom/amap/api/maps/model/LatLng;", "GetGetPositionHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IGroundOverlayInvoker, Shared.Droid.QualaZo")]
            get;
            // Signature "(Lcom/amap/api/maps/model/LatLng;)V": one LatLng in, nothing returned; no
            // null check is declared here.
            [Register("setPosition", "(Lcom/amap/api/maps/model/LatLng;)V", "GetSetPosition_Lcom_amap_api_maps_model_LatLng_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IGroundOverlayInvoker, Shared.Droid.QualaZo")]
            set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IGroundOverlay']/method[@name='getTransparency' and count(parameter)=0]"
        float Transparency
        {
            // Signature "()F": the transparency crosses as a Java float.
            [Register("getTransparency", "()F", "GetGetTransparencyHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IGroundOverlayInvoker, Shared.Droid.QualaZo")]
            get;
            // Signature "(F)V": no range for the float is enforced by this declaration.
            [Register("setTransparency", "(F)V", "GetSetTransparency_FHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IGroundOverlayInvoker, Shared.Droid.QualaZo")]
            set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IGroundOverlay']/method[@name='getWidth' and count(parameter)=0]"
        float Width
        {
            // Read-only from C#: only getWidth is registered, with signature "()F".
            [Register("getWidth", "()F", "GetGetWidthHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IGroundOverlayInvoker, Shared.Droid.QualaZo")]
            get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IGroundOverlay']/method[@name='setDimensions' and count(parameter)=1 and parameter[1][@type='float']]"
        [Register("setDimensions", "(F)V", "GetSetDimensions_FHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IGroundOverlayInvoker, Shared.Droid.QualaZo")]
        void SetDimensions(float p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IGroundOverlay']/method[@name='setDimensions' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
        [Register("setDimensions", "(FF)V", "GetSetDimensions_FFHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IGroundOverlayInvoker, Shared.Droid.QualaZo")]
        void SetDimensions(float p0, float p1);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IGroundOverlay']/method[@name='setImage' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.BitmapDescriptor']]"
        [Register("setImage", "(Lcom/amap/api/maps/model/BitmapDescriptor;)V", "GetSetImage_Lcom_amap_api_maps_model_BitmapDescriptor_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IGroundOverlayInvoker, Shared.Droid.QualaZo")]
        void SetImage(global::Com.Amap.Api.Maps.Model.BitmapDescriptor p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IGroundOverlay']/method[@name='setPositionFromBounds' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.LatLngBounds']]"
        [Register("setPositionFromBounds", "(Lcom/amap/api/maps/model/LatLngBounds;)V", "GetSetPositionFromBounds_Lcom_amap_api_maps_model_LatLngBounds_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IGroundOverlayInvoker, Shared.Droid.QualaZo")]
        void SetPositionFromBounds(global::Com.Amap.Api.Maps.Model.LatLngBounds p0);
    }
}
