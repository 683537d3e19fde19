/*
 * Binds a Java overlay that holds many point items. Items are added one at a time or as a list, a
 * point passed to OnClick yields an item, and the overlay can be anchored, shown or hidden,
 * removed or destroyed. Only Id is a property; every other member is a method, and the interface
 * keeps no state of its own.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.Collections.Generic;

namespace Com.Autonavi.Amap.Mapcore.Interfaces {
	[global::Android.Runtime.Register ("com/autonavi/amap/mapcore/interfaces/IMultiPointOverlay", "", "Com.Autonavi.Amap.Mapcore.Interfaces.IMultiPointOverlayInvoker")]
	public interface IMultiPointOverlay : global::Android.Runtime.IJavaObject, global::System.IDisposable, IJavaPeerable {

		string Id {
			[global::Android.Runtime.Register ("getId", "()Ljava/lang/String;", "GetGetIdHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMultiPointOverlayInvoker, Shared.Droid.QualaZo")]
			get;
		}

		[global::Android.Runtime.Register ("addItem", "(Lcom/amap/api/maps/model/MultiPointItem;)V", "GetAddItem_Lcom_amap_api_maps_model_MultiPointItem_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IMultiPointOverlayInvoker, Shared.Droid.QualaZo")]
		void AddItem (global::Com.Amap.Api.Maps.Model.MultiPointItem p0);

		/// <summary>
		/// The Java side declares java/util/List, which the binding surfaces as
		/// IList&lt;MultiPointItem&gt;; AddItem above takes a single item instead.
		/// </summary>
		[global::Android.Runtime.Register ("addItems", "(Ljava/util/List;)V", "GetAddItems_Ljava_util_List_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IMultiPointOverlayInvoker, Shared.Droid.QualaZo")]
		void AddItems (global::System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.MultiPointItem> p0);

		[global::Android.Runtime.Register ("destroy", "(Z)V", "GetDestroy_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMultiPointOverlayInvoker, Shared.Droid.QualaZo")]
		void Destroy (bool p0);

		/// <summary>
		/// Reading the descriptor: the argument list in parentheses holds one IPoint, and the
		/// MultiPointItem after it is the return type.
		/// </summary>
		[global::Android.Runtime.Register ("onClick", "(Lcom/autonavi/amap/mapcore/IPoint;)Lcom/amap/api/maps/model/MultiPointItem;", "GetOnClick_Lcom_autonavi_amap_mapcore_IPoint_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IMultiPointOverlayInvoker, Shared.Droid.QualaZo")]
		global::Com.Amap.Api.Maps.Model.MultiPointItem OnClick (global::Com.Autonavi.Amap.Mapcore.IPoint p0);

		[global::Android.Runtime.Register ("remove", "(Z)V", "GetRemove_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMultiPointOverlayInvoker, Shared.Droid.QualaZo")]
		void Remove (bool p0);

		/// <summary>
		/// (FF)V: two floats in the order p0, p1, with no result.
		/// </summary>
		[global::Android.Runtime.Register ("setAnchor", "(FF)V", "GetSetAnchor_FFHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMultiPointOverlayInvoker, Shared.Droid.QualaZo")]
		void SetAnchor (float p0, float p1);

		[global::Android.Runtime.Register ("setVisible", "(Z)V", "GetSetVisible_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMultiPointOverlayInvoker, Shared.Droid.QualaZo")]
		void SetVisible (bool p0);

	}
}
