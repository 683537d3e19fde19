using Android.Runtime;
using Com.Autonavi.Base.Amap.Api.Mapcore.Overlays;
using Java.Interop;
using System;

namespace Com.Autonavi.Base.Amap.Api.Mapcore.Overlays
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='IOverlayDelegate']"
	[Register("com/autonavi/base/amap/api/mapcore/overlays/IOverlayDelegate", "", "Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.IOverlayDelegateInvoker")]
	public interface IOverlayDelegate : global::Com.Autonavi.Amap.Mapcore.Interfaces.IOverlay, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='IOverlayDelegate']/method[@name='calMapFPoint' and count(parameter)=0]"
		[Register("calMapFPoint", "()Z", "GetCalMapFPointHandler:Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.IOverlayDelegateInvoker, Shared.Droid.QualaZo")]
		bool CalMapFPoint();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='IOverlayDelegate']/method[@name='checkInBounds' and count(parameter)=0]"
		[Register("checkInBounds", "()Z", "GetCheckInBoundsHandler:Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.IOverlayDelegateInvoker, Shared.Droid.QualaZo")]
		bool CheckInBounds();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='IOverlayDelegate']/method[@name='draw' and count(parameter)=1 and parameter[1][@type='com.autonavi.base.amap.mapcore.MapConfig']]"
		[Register("draw", "(Lcom/autonavi/base/amap/mapcore/MapConfig;)V", "GetDraw_Lcom_autonavi_base_amap_mapcore_MapConfig_Handler:Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.IOverlayDelegateInvoker, Shared.Droid.QualaZo")]
		void Draw(global::Com.Autonavi.Base.Amap.Mapcore.MapConfig p0);

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='IOverlayDelegate']/property[@name='IsDrawFinish']"
		bool IsDrawFinish
		{
			// IsDrawFinish is read-only here, with no setter bound. The signature "()Z" must match
			// the Java isDrawFinish method, or the first read fails at lookup. The handler is
			// resolved on IOverlayDelegateInvoker in Shared.Droid.QualaZo, so that type name and
			// assembly must stay as written for the binding to resolve.
			[Register("isDrawFinish", "()Z", "GetIsDrawFinishHandler:Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.IOverlayDelegateInvoker, Shared.Droid.QualaZo")]
			get;
		}
	}
}
