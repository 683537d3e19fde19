/*
 * Exposes a Java arc overlay's stroke color and width to C# as two read-write properties, each
 * backed by a registered Java getter and setter pair. Because IArc extends IOverlay, an arc also
 * answers to that interface's members.
 */
using Android.Runtime;
using System;

namespace Com.Autonavi.Amap.Mapcore.Interfaces
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IArc']"
    [Register("com/autonavi/amap/mapcore/interfaces/IArc", "", "Com.Autonavi.Amap.Mapcore.Interfaces.IArcInvoker")]
    public partial interface IArc : IJavaObject, IDisposable, global::Java.Interop.IJavaPeerable, Com.Autonavi.Amap.Mapcore.Interfaces.IOverlay
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IArc']/method[@name='getStrokeColor' and count(parameter)=0]"
        int StrokeColor
        {
            // Signature "()I": no arguments, returns a Java int, which is the same 32-bit type as
            // C# int.
            [Register("getStrokeColor", "()I", "GetGetStrokeColorHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IArcInvoker, Shared.Droid.QualaZo")]
            get;
            // Signature "(I)V": one int argument, nothing returned.
            [Register("setStrokeColor", "(I)V", "GetSetStrokeColor_IHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IArcInvoker, Shared.Droid.QualaZo")]
            set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IArc']/method[@name='getStrokeWidth' and count(parameter)=0]"
        float StrokeWidth
        {
            // Signature "()F": returns a Java float, matching C# float.
            [Register("getStrokeWidth", "()F", "GetGetStrokeWidthHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IArcInvoker, Shared.Droid.QualaZo")]
            get;
            // Signature "(F)V": one float in, void out; no lower bound on the width is declared
            // here.
            [Register("setStrokeWidth", "(F)V", "GetSetStrokeWidth_FHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IArcInvoker, Shared.Droid.QualaZo")]
            set;
        }
    }
}
