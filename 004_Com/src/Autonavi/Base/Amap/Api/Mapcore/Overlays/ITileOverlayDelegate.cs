using Android.Runtime;
using Com.Autonavi.Base.Amap.Api.Mapcore.Overlays;
using Java.Interop;
using System;

namespace Com.Autonavi.Base.Amap.Api.Mapcore.Overlays
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='ITileOverlayDelegate']"
	[Register("com/autonavi/base/amap/api/mapcore/overlays/ITileOverlayDelegate", "", "Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.ITileOverlayDelegateInvoker")]
	public interface ITileOverlayDelegate : global::Com.Autonavi.Amap.Mapcore.Interfaces.ITileOverlay, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='ITileOverlayDelegate']/method[@name='drawTiles' and count(parameter)=0]"
		[Register("drawTiles", "()V", "GetDrawTilesHandler:Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.ITileOverlayDelegateInvoker, Shared.Droid.QualaZo")]
		void DrawTiles();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='ITileOverlayDelegate']/method[@name='onFling' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register("onFling", "(Z)V", "GetOnFling_ZHandler:Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.ITileOverlayDelegateInvoker, Shared.Droid.QualaZo")]
		void OnFling(bool p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='ITileOverlayDelegate']/method[@name='onPause' and count(parameter)=0]"
		[Register("onPause", "()V", "GetOnPauseHandler:Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.ITileOverlayDelegateInvoker, Shared.Droid.QualaZo")]
		void OnPause();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='ITileOverlayDelegate']/method[@name='onResume' and count(parameter)=0]"
		[Register("onResume", "()V", "GetOnResumeHandler:Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.ITileOverlayDelegateInvoker, Shared.Droid.QualaZo")]
		void OnResume();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='ITileOverlayDelegate']/method[@name='reLoadTexture' and count(parameter)=0]"
		[Register("reLoadTexture", "()V", "GetReLoadTextureHandler:Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.ITileOverlayDelegateInvoker, Shared.Droid.QualaZo")]
		void ReLoadTexture();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore.overlays']/interface[@name='ITileOverlayDelegate']/method[@name='refresh' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register("refresh", "(Z)V", "GetRefresh_ZHandler:Com.Autonavi.Base.Amap.Api.Mapcore.Overlays.ITileOverlayDelegateInvoker, Shared.Droid.QualaZo")]
		void Refresh(bool p0);
	}
}
