using Android.Runtime;
using Com.Autonavi.Base.Amap.Api.Mapcore.Overlays;
using Java.Interop;
using System;

namespace Com.Autonavi.Base.Amap.Api.Mapcore.Overlays
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='IGroundOverlayDelegate']"
	[Register("com/autonavi/base/amap/api/mapcore/overlays/IGroundOverlayDelegate", "", "Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.IGroundOverlayDelegateInvoker")]
	public interface IGroundOverlayDelegate : global::Com.Autonavi.Amap.Mapcore.Interfaces.IGroundOverlay, global::Com.Autonavi.Amap.Mapcore.Interfaces.IOverlay, IOverlayDelegate, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='IGroundOverlayDelegate']/method[@name='reLoadTexture' and count(parameter)=0]"
		[Register("reLoadTexture", "()V", "GetReLoadTextureHandler:Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.IGroundOverlayDelegateInvoker, Shared.Droid.QualaZo")]
		void ReLoadTexture();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='IGroundOverlayDelegate']/method[@name='setAnchor' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[Register("setAnchor", "(FF)V", "GetSetAnchor_FFHandler:Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.IGroundOverlayDelegateInvoker, Shared.Droid.QualaZo")]
		void SetAnchor(float p0, float p1);
	}
}
