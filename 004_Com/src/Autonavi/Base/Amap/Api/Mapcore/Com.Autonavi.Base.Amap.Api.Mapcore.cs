using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Autonavi.Base.Amap.Api.Mapcore {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore']/interface[@name='IProjectionDelegate']"
	[Register ("com/autonavi/base/amap/api/mapcore/IProjectionDelegate", "", "Com.Autonavi.Base.Amap.Api.Mapcore.IProjectionDelegateInvoker")]
	public partial interface IProjectionDelegate : IJavaObject, IJavaPeerable {
	}

}
