/*
 * Lets C# read and change a circle overlay held by Java, covering its geometry, styling and holes,
 * and ask whether a point lies inside it. Each property pairs a registered Java getter with a Java
 * setter, so both reading and assigning go through the bound Java methods rather than a managed
 * field. Contains is the only method here that returns a computed answer, and this declaration
 * sets no rule for how the test is done or for a null point. ICircle extends IOverlay, so a circle
 * can be passed wherever that interface is expected.
 */
using Android.Runtime;
using Com.Amap.Api.Maps.Model;
using System;
using System.Collections.Generic;
using Java.Interop;

namespace Com.Autonavi.Amap.Mapcore.Interfaces
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='ICircle']"
    [Register("com/autonavi/amap/mapcore/interfaces/ICircle", "", "Com.Autonavi.Amap.Mapcore.Interfaces.ICircleInvoker")]
    public partial interface ICircle : IJavaObject, IDisposable, global::Java.Interop.IJavaPeerable, Com.Autonavi.Amap.Mapcore.Interfaces.IOverlay
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='ICircle']/method[@name='getCenter' and count(parameter)=0]"
        Com.Amap.Api.Maps.Model.LatLng Center
        {
            // Getter signature: no arguments, returns a com.amap.api.maps.model.LatLng, surfaced
            // in C# as the bound LatLng type.
            [Register("getCenter", "()Lcom/amap/api/maps/model/LatLng;", "GetGetCenterHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ICircleInvoker, Shared.Droid.QualaZo")]
            get;
            // JNI writes the class with slashes, so "(Lcom/amap/api/maps/model/LatLng;)V" is one
            // com.amap.api.maps.model.LatLng argument and a void result.
            [Register("setCenter", "(Lcom/amap/api/maps/model/LatLng;)V", "GetSetCenter_Lcom_amap_api_maps_model_LatLng_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.ICircleInvoker, Shared.Droid.QualaZo")]
            set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='ICircle']/method[@name='getDottedLineType' and count(parameter)=0]"
        int DottedLineType
        {
            // Comes back as a raw Java int; no named values are declared for it, so the meaning of
            // any particular number is set by the implementation.
            [Register("getDottedLineType", "()I", "GetGetDottedLineTypeHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ICircleInvoker, Shared.Droid.QualaZo")]
            get;
            // Accepts any int; no range check is declared here.
            [Register("setDottedLineType", "(I)V", "GetSetDottedLineType_IHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ICircleInvoker, Shared.Droid.QualaZo")]
            set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='ICircle']/method[@name='getFillColor' and count(parameter)=0]"
        int FillColor
        {
            // Colors cross as plain Java ints ("()I"), the same 32-bit width as C# int.
            [Register("getFillColor", "()I", "GetGetFillColorHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ICircleInvoker, Shared.Droid.QualaZo")]
            get;
            // Signature "(I)V": one int color in, nothing returned.
            [Register("setFillColor", "(I)V", "GetSetFillColor_IHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ICircleInvoker, Shared.Droid.QualaZo")]
            set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='ICircle']/method[@name='getHoleOptions' and count(parameter)=0]"
        global::System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.BaseHoleOptions> HoleOptions
        {
            // The JNI signature says only java.util.List, because Java generics are erased; the
            // element type BaseHoleOptions exists only in the C# declaration.
            [Register("getHoleOptions", "()Ljava/util/List;", "GetGetHoleOptionsHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ICircleInvoker, Shared.Droid.QualaZo")]
            get;
            // The setter likewise takes an untyped java.util.List ("(Ljava/util/List;)V"), so the
            // IList<BaseHoleOptions> type is enforced on the C# side alone.
            [Register("setHoleOptions", "(Ljava/util/List;)V", "GetSetHoleOptions_Ljava_util_List_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.ICircleInvoker, Shared.Droid.QualaZo")]
            set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='ICircle']/method[@name='getRadius' and count(parameter)=0]"
        double Radius
        {
            // Signature "()D": a Java double, which is the same 64-bit floating type as C# double.
            [Register("getRadius", "()D", "GetGetRadiusHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ICircleInvoker, Shared.Droid.QualaZo")]
            get;
            // Signature "(D)V": one double in; zero or negative values are not rejected by this
            // declaration.
            [Register("setRadius", "(D)V", "GetSetRadius_DHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ICircleInvoker, Shared.Droid.QualaZo")]
            set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='ICircle']/method[@name='getStrokeColor' and count(parameter)=0]"
        int StrokeColor
        {
            // Signature "()I", returning the stroke color as an int.
            [Register("getStrokeColor", "()I", "GetGetStrokeColorHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ICircleInvoker, Shared.Droid.QualaZo")]
            get;
            // Signature "(I)V"; the int is handed to Java as given.
            [Register("setStrokeColor", "(I)V", "GetSetStrokeColor_IHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ICircleInvoker, Shared.Droid.QualaZo")]
            set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='ICircle']/method[@name='getStrokeWidth' and count(parameter)=0]"
        float StrokeWidth
        {
            // Signature "()F": a Java float, matching C# float.
            [Register("getStrokeWidth", "()F", "GetGetStrokeWidthHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ICircleInvoker, Shared.Droid.QualaZo")]
            get;
            // Signature "(F)V": one float in; no range is declared here.
            [Register("setStrokeWidth", "(F)V", "GetSetStrokeWidth_FHandler:Com.Autonavi.Amap.Mapcore.Interfaces.ICircleInvoker, Shared.Droid.QualaZo")]
            set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='ICircle']/method[@name='contains' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.LatLng']]"
        [Register("contains", "(Lcom/amap/api/maps/model/LatLng;)Z", "GetContains_Lcom_amap_api_maps_model_LatLng_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.ICircleInvoker, Shared.Droid.QualaZo")]
        bool Contains(global::Com.Amap.Api.Maps.Model.LatLng p0);
    }
}
