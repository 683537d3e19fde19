/*
 * Exposes read-only values from a Java map configuration object: two integer anchor coordinates,
 * integer map width and height, and float zoom values. Each property binds only a getter to a Java
 * get method, so managed code can read these values but cannot change them through this interface.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Autonavi.Amap.Mapcore.Interfaces {
	[global::Android.Runtime.Register ("com/autonavi/amap/mapcore/interfaces/IMapConfig", "", "Com.Autonavi.Amap.Mapcore.Interfaces.IMapConfigInvoker")]
	public interface IMapConfig : global::Android.Runtime.IJavaObject, global::System.IDisposable, IJavaPeerable {

		int AnchorX {
			[global::Android.Runtime.Register ("getAnchorX", "()I", "GetGetAnchorXHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMapConfigInvoker, Shared.Droid.QualaZo")]
			get;
		}

		int AnchorY {
			[global::Android.Runtime.Register ("getAnchorY", "()I", "GetGetAnchorYHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMapConfigInvoker, Shared.Droid.QualaZo")]
			get;
		}

		int MapHeight {
			[global::Android.Runtime.Register ("getMapHeight", "()I", "GetGetMapHeightHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMapConfigInvoker, Shared.Droid.QualaZo")]
			get;
		}

		int MapWidth {
			[global::Android.Runtime.Register ("getMapWidth", "()I", "GetGetMapWidthHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMapConfigInvoker, Shared.Droid.QualaZo")]
			get;
		}

		float MapZoomScale {
			[global::Android.Runtime.Register ("getMapZoomScale", "()F", "GetGetMapZoomScaleHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMapConfigInvoker, Shared.Droid.QualaZo")]
			get;
		}

		/// <summary>
		/// MaxZoomLevel and MinZoomLevel are separate getters, and nothing here ties them together,
		/// so a caller that needs both bounds reads each one.
		/// </summary>
		float MaxZoomLevel {
			[global::Android.Runtime.Register ("getMaxZoomLevel", "()F", "GetGetMaxZoomLevelHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMapConfigInvoker, Shared.Droid.QualaZo")]
			get;
		}

		float MinZoomLevel {
			[global::Android.Runtime.Register ("getMinZoomLevel", "()F", "GetGetMinZoomLevelHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMapConfigInvoker, Shared.Droid.QualaZo")]
			get;
		}

		float SZ {
			[global::Android.Runtime.Register ("getSZ", "()F", "GetGetSZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMapConfigInvoker, Shared.Droid.QualaZo")]
			get;
		}
	}
}
