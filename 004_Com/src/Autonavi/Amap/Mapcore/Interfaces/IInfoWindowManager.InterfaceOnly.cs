/*
 * Declares the managed side of a Java interface whose members set an info window's appear,
 * disappear and moving animations, its background color, scale and enabled flag, and one call that
 * starts animation. Each member carries a Register attribute that pairs the Java method name with
 * its JNI descriptor. Managed calls reach the Java method through that pairing, and Java calls
 * into a managed implementation come back through the connector handler. The interface holds no
 * state; an implementer keeps whatever the setters pass in.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Autonavi.Amap.Mapcore.Interfaces {
	/// <summary>
	/// Binds the Java interface by its slash-separated name. The third argument names the invoker
	/// type the runtime uses to wrap a Java object that implements this interface when it reaches
	/// managed code as IInfoWindowManager.
	/// </summary>
	[global::Android.Runtime.Register ("com/autonavi/amap/mapcore/interfaces/IInfoWindowManager", "", "Com.Autonavi.Amap.Mapcore.Interfaces.IInfoWindowManagerInvoker")]
	public interface IInfoWindowManager : global::Android.Runtime.IJavaObject, global::System.IDisposable, IJavaPeerable {

		/// <summary>
		/// Each connector reads "handler : type, assembly". The assembly part must stay
		/// Shared.Droid.QualaZo, or managed implementations of this method cannot be bound.
		/// </summary>
		[global::Android.Runtime.Register ("setInfoWindowAnimation", "(Lcom/amap/api/maps/model/animation/Animation;Lcom/amap/api/maps/model/animation/Animation$AnimationListener;)V", "GetSetInfoWindowAnimation_Lcom_amap_api_maps_model_animation_Animation_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IInfoWindowManagerInvoker, Shared.Droid.QualaZo")]
		void SetInfoWindowAnimation (global::Com.Amap.Api.Maps.Model.Animation.Animation p0, global::Com.Amap.Api.Maps.Model.Animation.Animation.IAnimationListener p1);

		/// <summary>
		/// The descriptor reads one Animation object argument and a void return; the disappear and
		/// moving setters below use the same shape.
		/// </summary>
		[global::Android.Runtime.Register ("setInfoWindowAppearAnimation", "(Lcom/amap/api/maps/model/animation/Animation;)V", "GetSetInfoWindowAppearAnimation_Lcom_amap_api_maps_model_animation_Animation_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IInfoWindowManagerInvoker, Shared.Droid.QualaZo")]
		void SetInfoWindowAppearAnimation (global::Com.Amap.Api.Maps.Model.Animation.Animation p0);

		/// <summary>
		/// (I)V takes one Java int and returns nothing; the binding puts no format or range on the
		/// value.
		/// </summary>
		[global::Android.Runtime.Register ("setInfoWindowBackColor", "(I)V", "GetSetInfoWindowBackColor_IHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IInfoWindowManagerInvoker, Shared.Droid.QualaZo")]
		void SetInfoWindowBackColor (int p0);

		[global::Android.Runtime.Register ("setInfoWindowBackEnable", "(Z)V", "GetSetInfoWindowBackEnable_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IInfoWindowManagerInvoker, Shared.Droid.QualaZo")]
		void SetInfoWindowBackEnable (bool p0);

		/// <summary>
		/// (FF)V means two float arguments and no return value. p0 and p1 keep Java's positional
		/// order, so swapping them at a call site changes which value the Java side receives.
		/// </summary>
		[global::Android.Runtime.Register ("setInfoWindowBackScale", "(FF)V", "GetSetInfoWindowBackScale_FFHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IInfoWindowManagerInvoker, Shared.Droid.QualaZo")]
		void SetInfoWindowBackScale (float p0, float p1);

		[global::Android.Runtime.Register ("setInfoWindowDisappearAnimation", "(Lcom/amap/api/maps/model/animation/Animation;)V", "GetSetInfoWindowDisappearAnimation_Lcom_amap_api_maps_model_animation_Animation_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IInfoWindowManagerInvoker, Shared.Droid.QualaZo")]
		void SetInfoWindowDisappearAnimation (global::Com.Amap.Api.Maps.Model.Animation.Animation p0);

		[global::Android.Runtime.Register ("setInfoWindowMovingAnimation", "(Lcom/amap/api/maps/model/animation/Animation;)V", "GetSetInfoWindowMovingAnimation_Lcom_amap_api_maps_model_animation_Animation_Handler:Com.Autonavi.Amap.Mapcore.Interfaces.IInfoWindowManagerInvoker, Shared.Droid.QualaZo")]
		void SetInfoWindowMovingAnimation (global::Com.Amap.Api.Maps.Model.Animation.Animation p0);

		/// <summary>
		/// Descriptor ()V: no arguments and no result, unlike the marker's startAnimation, which is
		/// registered as ()Z and returns a bool.
		/// </summary>
		[global::Android.Runtime.Register ("startAnimation", "()V", "GetStartAnimationHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IInfoWindowManagerInvoker, Shared.Droid.QualaZo")]
		void StartAnimation ();

	}
}
