using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Autonavi.Amap.Mapcore.Interfaces {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IOverlay']"
	[Register ("com/autonavi/amap/mapcore/interfaces/IOverlay", "", "Com.Autonavi.Amap.Mapcore.Interfaces.IOverlayInvoker")]
	public partial interface IOverlay : IJavaObject, IJavaPeerable {
	}

}
