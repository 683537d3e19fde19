using Android.Runtime;
using Com.Autonavi.Base.AE.Gmap.Listener;
using Java.Interop;
using System;

namespace Com.Autonavi.Base.AE.Gmap.Listener
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.base.ae.gmap.listener']/interface[@name='AMapWidgetListener']"
	[Register("com/autonavi/base/ae/gmap/listener/AMapWidgetListener", "", "Com.Autonavi.Base.AE.Gmap.Listener.IAMapWidgetListenerInvoker")]
	public interface IAMapWidgetListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.base.ae.gmap.listener']/interface[@name='AMapWidgetListener']/method[@name='invalidateCompassView' and count(parameter)=0]"
		[Register("invalidateCompassView", "()V", "GetInvalidateCompassViewHandler:Com.Autonavi.Base.AE.Gmap.Listener.IAMapWidgetListenerInvoker, Shared.Droid.QualaZo")]
		void InvalidateCompassView();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.base.ae.gmap.listener']/interface[@name='AMapWidgetListener']/method[@name='invalidateScaleView' and count(parameter)=0]"
		[Register("invalidateScaleView", "()V", "GetInvalidateScaleViewHandler:Com.Autonavi.Base.AE.Gmap.Listener.IAMapWidgetListenerInvoker, Shared.Droid.QualaZo")]
		void InvalidateScaleView();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.base.ae.gmap.listener']/interface[@name='AMapWidgetListener']/method[@name='invalidateZoomController' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register("invalidateZoomController", "(F)V", "GetInvalidateZoomController_FHandler:Com.Autonavi.Base.AE.Gmap.Listener.IAMapWidgetListenerInvoker, Shared.Droid.QualaZo")]
		void InvalidateZoomController(float p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.base.ae.gmap.listener']/interface[@name='AMapWidgetListener']/method[@name='setFrontViewVisibility' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register("setFrontViewVisibility", "(Z)V", "GetSetFrontViewVisibility_ZHandler:Com.Autonavi.Base.AE.Gmap.Listener.IAMapWidgetListenerInvoker, Shared.Droid.QualaZo")]
		void SetFrontViewVisibility(bool p0);
	}
}
