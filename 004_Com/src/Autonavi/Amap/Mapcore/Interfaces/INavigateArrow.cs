/*
 * Binds a Java overlay with a list of LatLng points, integer side and top colors, a float width
 * and a 3D flag, on top of the members it inherits from IOverlay. Points, SideColor, TopColor and
 * Width are read-write properties, each accessor bound to its own Java getter or setter.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.Collections.Generic;

namespace Com.Autonavi.Amap.Mapcore.Interfaces {
	[global::Android.Runtime.Register ("com/autonavi/amap/mapcore/interfaces/INavigateArrow", "", "Com.Autonavi.Amap.Mapcore.Interfaces.INavigateArrowInvoker")]
	public interface INavigateArrow : global::Com.Autonavi.Amap.Mapcore.Interfaces.IOverlay, global::Android.Runtime.IJavaObject, global::System.IDisposable, IJavaPeerable {

		/// <summary>
		/// Uses java/util/List in both descriptors, unlike IMarker.Icons, which requires ArrayList.
		/// A managed implementer must keep List here so the JNI signature lookup still matches.
		/// </summary>
		System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.LatLng> Points {
			[global::Android.Runtime.Register ("getPoints", "()Ljava/util/List;", "GetGetPointsHandler:Com.Autonavi.Amap.Mapcore.Interfaces.INavigateArrowInvoker, Shared.Droid.QualaZo")]
			get;
			[global::Android.Runtime.Register ("setPoints", "(Ljava/util/List;)V", "GetSetPoints_Ljava_util_List_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.INavigateArrowInvoker, Shared.Droid.QualaZo")]
			set;
		}

		int SideColor {
			[global::Android.Runtime.Register ("getSideColor", "()I", "GetGetSideColorHandler:Com.Autonavi.Amap.Mapcore.Interfaces.INavigateArrowInvoker, Shared.Droid.QualaZo")]
			get;
			[global::Android.Runtime.Register ("setSideColor", "(I)V", "GetSetSideColor_IHandler:Com.Autonavi.Amap.Mapcore.Interfaces.INavigateArrowInvoker, Shared.Droid.QualaZo")]
			set;
		}

		int TopColor {
			[global::Android.Runtime.Register ("getTopColor", "()I", "GetGetTopColorHandler:Com.Autonavi.Amap.Mapcore.Interfaces.INavigateArrowInvoker, Shared.Droid.QualaZo")]
			get;
			[global::Android.Runtime.Register ("setTopColor", "(I)V", "GetSetTopColor_IHandler:Com.Autonavi.Amap.Mapcore.Interfaces.INavigateArrowInvoker, Shared.Droid.QualaZo")]
			set;
		}

		/// <summary>
		/// Width is a Java float, bound by ()F and (F)V, with no bound enforced here.
		/// </summary>
		float Width {
			[global::Android.Runtime.Register ("getWidth", "()F", "GetGetWidthHandler:Com.Autonavi.Amap.Mapcore.Interfaces.INavigateArrowInvoker, Shared.Droid.QualaZo")]
			get;
			[global::Android.Runtime.Register ("setWidth", "(F)V", "GetSetWidth_FHandler:Com.Autonavi.Amap.Mapcore.Interfaces.INavigateArrowInvoker, Shared.Droid.QualaZo")]
			set;
		}

		/// <summary>
		/// Is3DModel and Set3DModel stay two methods rather than one property, so callers read with
		/// Is3DModel() and write with Set3DModel(bool).
		/// </summary>
		[global::Android.Runtime.Register ("is3DModel", "()Z", "GetIs3DModelHandler:Com.Autonavi.Amap.Mapcore.Interfaces.INavigateArrowInvoker, Shared.Droid.QualaZo")]
		bool Is3DModel ();

		[global::Android.Runtime.Register ("set3DModel", "(Z)V", "GetSet3DModel_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.INavigateArrowInvoker, Shared.Droid.QualaZo")]
		void Set3DModel (bool p0);

	}
}
