/*
 * Describes a Java marker as seen from managed code. It has read-write properties for dragging,
 * flat and perspective display, geographic point, icon list, period, title and snippet, and
 * read-only flags for whether the info window is shown and whether the marker is removed. Its
 * methods show or hide the info window, raise the marker, set an icon, an animation and a
 * listener, and place it by pixel coordinates. It extends IOverlayImage, so the overlay members
 * come from that interface. The IMarkerAction property returns a separate IMarkerAction object
 * that carries further settings, such as alpha, clickability and marker options.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.Collections.Generic;

namespace Com.Autonavi.Amap.Mapcore.Interfaces {
	/// <summary>
	/// Every accessor and method in this interface names IMarkerInvoker in its connector, so all
	/// Java-to-managed dispatch for these members resolves through that one type.
	/// </summary>
	[global::Android.Runtime.Register ("com/autonavi/amap/mapcore/interfaces/IMarker", "", "Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker")]
	public interface IMarker : global::Com.Autonavi.Amap.Mapcore.Interfaces.IOverlayImage, global::Android.Runtime.IJavaObject, global::System.IDisposable, IJavaPeerable {

		/// <summary>
		/// Each property binds its get and set accessors separately: Java's isDraggable and
		/// setDraggable become one managed bool property, and the (Z)V setter takes a Java boolean.
		/// </summary>
		bool Draggable {
			[global::Android.Runtime.Register ("isDraggable", "()Z", "GetIsDraggableHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
			get;
			[global::Android.Runtime.Register ("setDraggable", "(Z)V", "GetSetDraggable_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
			set;
		}

		bool Flat {
			[global::Android.Runtime.Register ("isFlat", "()Z", "GetIsFlatHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
			get;
			[global::Android.Runtime.Register ("setFlat", "(Z)V", "GetSetFlat_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
			set;
		}

		/// <summary>
		/// Uses the library's IPoint type, while SetPositionByPixels below takes two plain ints, so
		/// these are two separate entry points that take different coordinate types.
		/// </summary>
		global::Com.Autonavi.Amap.Mapcore.IPoint GeoPoint {
			[global::Android.Runtime.Register ("getGeoPoint", "()Lcom/autonavi/amap/mapcore/IPoint;", "GetGetGeoPointHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
			get;
			[global::Android.Runtime.Register ("setGeoPoint", "(Lcom/autonavi/amap/mapcore/IPoint;)V", "GetSetGeoPoint_Lcom_autonavi_amap_mapcore_IPoint_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
			set;
		}

		/// <summary>
		/// Getter only: it hands out the companion IMarkerAction object, and the marker cannot be
		/// given a different one through this interface.
		/// </summary>
		global::Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerAction IMarkerAction {
			[global::Android.Runtime.Register ("getIMarkerAction", "()Lcom/autonavi/amap/mapcore/interfaces/IMarkerAction;", "GetGetIMarkerActionHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
			get;
		}

		/// <summary>
		/// Java declares the concrete java/util/ArrayList here rather than java/util/List. Both
		/// descriptors must keep it, because JNI looks methods up by exact signature, yet the
		/// managed side still sees IList&lt;BitmapDescriptor&gt;.
		/// </summary>
		global::System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.BitmapDescriptor> Icons {
			[global::Android.Runtime.Register ("getIcons", "()Ljava/util/ArrayList;", "GetGetIconsHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
			get;
			[global::Android.Runtime.Register ("setIcons", "(Ljava/util/ArrayList;)V", "GetSetIcons_Ljava_util_ArrayList_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
			set;
		}

		/// <summary>
		/// IsInfoWindowShown and IsRemoved bind no setter, so managed code can read these flags but
		/// cannot assign them.
		/// </summary>
		bool IsInfoWindowShown {
			[global::Android.Runtime.Register ("isInfoWindowShown", "()Z", "GetIsInfoWindowShownHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
			get;
		}

		bool IsRemoved {
			[global::Android.Runtime.Register ("isRemoved", "()Z", "GetIsRemovedHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
			get;
		}

		/// <summary>
		/// Period is a plain Java int, bound by (I)V and ()I, and this binding enforces no range on
		/// it.
		/// </summary>
		int Period {
			[global::Android.Runtime.Register ("getPeriod", "()I", "GetGetPeriodHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
			get;
			[global::Android.Runtime.Register ("setPeriod", "(I)V", "GetSetPeriod_IHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
			set;
		}

		bool Perspective {
			[global::Android.Runtime.Register ("isPerspective", "()Z", "GetIsPerspectiveHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
			get;
			[global::Android.Runtime.Register ("setPerspective", "(Z)V", "GetSetPerspective_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
			set;
		}

		string Snippet {
			[global::Android.Runtime.Register ("getSnippet", "()Ljava/lang/String;", "GetGetSnippetHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
			get;
			[global::Android.Runtime.Register ("setSnippet", "(Ljava/lang/String;)V", "GetSetSnippet_Ljava_lang_String_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
			set;
		}

		string Title {
			[global::Android.Runtime.Register ("getTitle", "()Ljava/lang/String;", "GetGetTitleHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
			get;
			[global::Android.Runtime.Register ("setTitle", "(Ljava/lang/String;)V", "GetSetTitle_Ljava_lang_String_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
			set;
		}

		[global::Android.Runtime.Register ("hideInfoWindow", "()V", "GetHideInfoWindowHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
		void HideInfoWindow ();

		[global::Android.Runtime.Register ("set2Top", "()V", "GetSet2TopHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
		void Set2Top ();

		[global::Android.Runtime.Register ("setAnimation", "(Lcom/amap/api/maps/model/animation/Animation;)V", "GetSetAnimation_Lcom_amap_api_maps_model_animation_Animation_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
		void SetAnimation (global::Com.Amap.Api.Maps.Model.Animation.Animation p0);

		/// <summary>
		/// Animation$AnimationListener is the JNI form of a Java type nested in Animation; in
		/// managed code it appears as Animation.IAnimationListener.
		/// </summary>
		[global::Android.Runtime.Register ("setAnimationListener", "(Lcom/amap/api/maps/model/animation/Animation$AnimationListener;)V", "GetSetAnimationListener_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
		void SetAnimationListener (global::Com.Amap.Api.Maps.Model.Animation.Animation.IAnimationListener p0);

		[global::Android.Runtime.Register ("setBelowMaskLayer", "(Z)V", "GetSetBelowMaskLayer_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
		void SetBelowMaskLayer (bool p0);

		[global::Android.Runtime.Register ("setIcon", "(Lcom/amap/api/maps/model/BitmapDescriptor;)V", "GetSetIcon_Lcom_amap_api_maps_model_BitmapDescriptor_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
		void SetIcon (global::Com.Amap.Api.Maps.Model.BitmapDescriptor p0);

		/// <summary>
		/// (II)V: two int arguments passed in the order p0 then p1, with no return value.
		/// </summary>
		[global::Android.Runtime.Register ("setPositionByPixels", "(II)V", "GetSetPositionByPixels_IIHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
		void SetPositionByPixels (int p0, int p1);

		[global::Android.Runtime.Register ("showInfoWindow", "()V", "GetShowInfoWindowHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
		void ShowInfoWindow ();

		/// <summary>
		/// Returns a bool (descriptor ()Z), unlike IInfoWindowManager.StartAnimation, which returns
		/// nothing. A managed implementer must keep this return type, or the method no longer
		/// matches the Java signature.
		/// </summary>
		[global::Android.Runtime.Register ("startAnimation", "()Z", "GetStartAnimationHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IMarkerInvoker, Shared.Droid.QualaZo")]
		bool StartAnimation ();

	}
}
