/*
 * Extends the polygon and overlay interfaces with two Java-bound properties, a geodesic flag and a
 * list of hole points. Each accessor is tied by Register to a Java method and to a connector on
 * IPolygonDelegateInvoker.
 */
using Android.Runtime;
using Com.Autonavi.Base.Amap.Api.Mapcore.Overlays;
using Java.Interop;
using System;
using System.Collections.Generic;

namespace Com.Autonavi.Base.Amap.Api.Mapcore.Overlays
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='IPolygonDelegate']"
	[Register("com/autonavi/base/amap/api/mapcore/overlays/IPolygonDelegate", "", "Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.IPolygonDelegateInvoker")]
	public interface IPolygonDelegate : global::Com.Autonavi.Amap.Mapcore.Interfaces.IPolygon, global::Com.Autonavi.Amap.Mapcore.Interfaces.IOverlay, IOverlayDelegate, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='IPolygonDelegate']/property[@name='Geodesic']"
		bool Geodesic
		{
			// Geodesic flag read through isGeodesic with "()Z".
			[Register("isGeodesic", "()Z", "GetIsGeodesicHandler:Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.IPolygonDelegateInvoker, Shared.Droid.QualaZo")]
			get;
			// Written through setGeodesic with "(Z)V".
			[Register("setGeodesic", "(Z)V", "GetSetGeodesic_ZHandler:Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.IPolygonDelegateInvoker, Shared.Droid.QualaZo")]
			set;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='IPolygonDelegate']/property[@name='Holes']"
		IList<global::Com.Amap.Api.Maps.Model.LatLng> Holes
		{
			// The JNI signature "()Ljava/util/List;" names only java.util.List, so the LatLng
			// element type comes from the C# declaration and is not checked by the signature.
			[Register("getHoles", "()Ljava/util/List;", "GetGetHolesHandler:Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.IPolygonDelegateInvoker, Shared.Droid.QualaZo")]
			[return: global::Android.Runtime.GeneratedEnumerableAttribute]
			get;
			// The setter takes the same untyped java.util.List and is bound to setHoles.
			[Register("setHoles", "(Ljava/util/List;)V", "GetSetHoles_Ljava_util_List_Handler:Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.IPolygonDelegateInvoker, Shared.Droid.QualaZo")]
			set;
		}
	}
}
