/*
 * Gives managed code a second view of a marker, reached through IMarker.IMarkerAction. It has
 * read-write alpha, clickability, display level and info window enable flag, plus a read-only
 * auto-overturn flag and the marker's options object. Further methods set the title, snippet,
 * position, rotation angle, fixing point and options. Title and snippet exist here only as
 * setters, so they can be written through this interface but read back only through IMarker's
 * Title and Snippet properties.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Autonavi.Amap.Mapcore.Interfaces {
	[global::Android.Runtime.Register ("com/autonavi/amap/mapcore/interfaces/IMarkerAction", "", "Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerActionInvoker")]
	public interface IMarkerAction : global::Android.Runtime.IJavaObject, global::System.IDisposable, IJavaPeerable {

		/// <summary>
		/// Alpha maps to Java's float getAlpha and setAlpha, with (F)V for the setter; the binding
		/// itself checks no range.
		/// </summary>
		float Alpha {
			[global::Android.Runtime.Register ("getAlpha", "()F", "GetGetAlphaHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerActionInvoker, Shared.Droid.QualaZo")]
			get;
			[global::Android.Runtime.Register ("setAlpha", "(F)V", "GetSetAlpha_FHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerActionInvoker, Shared.Droid.QualaZo")]
			set;
		}

		bool Clickable {
			[global::Android.Runtime.Register ("isClickable", "()Z", "GetIsClickableHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerActionInvoker, Shared.Droid.QualaZo")]
			get;
			[global::Android.Runtime.Register ("setClickable", "(Z)V", "GetSetClickable_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerActionInvoker, Shared.Droid.QualaZo")]
			set;
		}

		int DisplayLevel {
			[global::Android.Runtime.Register ("getDisplayLevel", "()I", "GetGetDisplayLevelHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerActionInvoker, Shared.Droid.QualaZo")]
			get;
			[global::Android.Runtime.Register ("setDisplayLevel", "(I)V", "GetSetDisplayLevel_IHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerActionInvoker, Shared.Droid.QualaZo")]
			set;
		}

		bool InfoWindowEnable {
			[global::Android.Runtime.Register ("isInfoWindowEnable", "()Z", "GetIsInfoWindowEnableHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerActionInvoker, Shared.Droid.QualaZo")]
			get;
			[global::Android.Runtime.Register ("setInfoWindowEnable", "(Z)V", "GetSetInfoWindowEnable_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerActionInvoker, Shared.Droid.QualaZo")]
			set;
		}

		/// <summary>
		/// Only a getter is bound. SetAutoOverturnInfoWindow below has a different Java name from
		/// setInfoWindowAutoOverturn, so it stays a separate method rather than becoming this
		/// property's setter.
		/// </summary>
		bool IsInfoWindowAutoOverturn {
			[global::Android.Runtime.Register ("isInfoWindowAutoOverturn", "()Z", "GetIsInfoWindowAutoOverturnHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerActionInvoker, Shared.Droid.QualaZo")]
			get;
		}

		/// <summary>
		/// Options is read-only here; SetMarkerOptions below writes a MarkerOptions object through
		/// an explicit method that takes the same Java type.
		/// </summary>
		global::Com.Amap.Api.Maps.Model.MarkerOptions Options {
			[global::Android.Runtime.Register ("getOptions", "()Lcom/amap/api/maps/model/MarkerOptions;", "GetGetOptionsHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerActionInvoker, Shared.Droid.QualaZo")]
			get;
		}

		[global::Android.Runtime.Register ("setAutoOverturnInfoWindow", "(Z)V", "GetSetAutoOverturnInfoWindow_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerActionInvoker, Shared.Droid.QualaZo")]
		void SetAutoOverturnInfoWindow (bool p0);

		[global::Android.Runtime.Register ("setFixingPointEnable", "(Z)V", "GetSetFixingPointEnable_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerActionInvoker, Shared.Droid.QualaZo")]
		void SetFixingPointEnable (bool p0);

		[global::Android.Runtime.Register ("setMarkerOptions", "(Lcom/amap/api/maps/model/MarkerOptions;)V", "GetSetMarkerOptions_Lcom_amap_api_maps_model_MarkerOptions_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerActionInvoker, Shared.Droid.QualaZo")]
		void SetMarkerOptions (global::Com.Amap.Api.Maps.Model.MarkerOptions p0);

		/// <summary>
		/// Takes a LatLng, not the IPoint used by IMarker.GeoPoint, so the two position setters
		/// accept different coordinate types.
		/// </summary>
		[global::Android.Runtime.Register ("setPositionNotUpdate", "(Lcom/amap/api/maps/model/LatLng;)V", "GetSetPositionNotUpdate_Lcom_amap_api_maps_model_LatLng_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerActionInvoker, Shared.Droid.QualaZo")]
		void SetPositionNotUpdate (global::Com.Amap.Api.Maps.Model.LatLng p0);

		[global::Android.Runtime.Register ("setRotateAngleNotUpdate", "(F)V", "GetSetRotateAngleNotUpdate_FHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerActionInvoker, Shared.Droid.QualaZo")]
		void SetRotateAngleNotUpdate (float p0);

		/// <summary>
		/// Shares its Java name and descriptor with IMarker's setSnippet, but the connector names
		/// IMarkerActionInvoker, so each interface dispatches through its own invoker; the same
		/// holds for SetTitle below.
		/// </summary>
		[global::Android.Runtime.Register ("setSnippet", "(Ljava/lang/String;)V", "GetSetSnippet_Ljava_lang_String_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerActionInvoker, Shared.Droid.QualaZo")]
		void SetSnippet (string p0);

		[global::Android.Runtime.Register ("setTitle", "(Ljava/lang/String;)V", "GetSetTitle_Ljava_lang_String_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerActionInvoker, Shared.Droid.QualaZo")]
		void SetTitle (string p0);

	}
}
