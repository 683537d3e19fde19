/*
 * Binds a Java gesture-listener interface so that a managed class implementing it can receive map
 * gesture callbacks from Java. Each Register connector names a handler on
 * IAMapGestureListenerInvoker through which Java's call reaches the managed method, and the same
 * invoker wraps a Java-side implementation when one is handed to .NET.
 */
using System;
using Android.Runtime;

namespace Com.Amap.Api.Maps.Model
{
	[global::Android.Runtime.Register ("com/amap/api/maps/model/AMapGestureListener", "", "Com.Amap.Api.Maps.Model.IAMapGestureListenerInvoker")]
	public partial interface IAMapGestureListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{


		/// <summary>
		/// Seven of the eight callbacks share the "(FF)V" signature: two Java floats in, nothing
		/// returned.
		/// </summary>
		[global::Android.Runtime.Register ("onDoubleTap", "(FF)V", "GetOnDoubleTap_FFHandler:Com.Amap.Api.Maps.Model.IAMapGestureListenerInvoker, Shared.Droid.QualaZo")]
		void OnDoubleTap (float p0, float p1);

		[global::Android.Runtime.Register ("onDown", "(FF)V", "GetOnDown_FFHandler:Com.Amap.Api.Maps.Model.IAMapGestureListenerInvoker, Shared.Droid.QualaZo")]
		void OnDown (float p0, float p1);

		[global::Android.Runtime.Register ("onFling", "(FF)V", "GetOnFling_FFHandler:Com.Amap.Api.Maps.Model.IAMapGestureListenerInvoker, Shared.Droid.QualaZo")]
		void OnFling (float p0, float p1);

		[global::Android.Runtime.Register ("onLongPress", "(FF)V", "GetOnLongPress_FFHandler:Com.Amap.Api.Maps.Model.IAMapGestureListenerInvoker, Shared.Droid.QualaZo")]
		void OnLongPress (float p0, float p1);

		/// <summary>
		/// "()V": no arguments and no return value, the only callback here without the two floats.
		/// </summary>
		[global::Android.Runtime.Register ("onMapStable", "()V", "GetOnMapStableHandler:Com.Amap.Api.Maps.Model.IAMapGestureListenerInvoker, Shared.Droid.QualaZo")]
		void OnMapStable ();

		[global::Android.Runtime.Register ("onScroll", "(FF)V", "GetOnScroll_FFHandler:Com.Amap.Api.Maps.Model.IAMapGestureListenerInvoker, Shared.Droid.QualaZo")]
		void OnScroll (float p0, float p1);

		[global::Android.Runtime.Register ("onSingleTap", "(FF)V", "GetOnSingleTap_FFHandler:Com.Amap.Api.Maps.Model.IAMapGestureListenerInvoker, Shared.Droid.QualaZo")]
		void OnSingleTap (float p0, float p1);

		[global::Android.Runtime.Register ("onUp", "(FF)V", "GetOnUp_FFHandler:Com.Amap.Api.Maps.Model.IAMapGestureListenerInvoker, Shared.Droid.QualaZo")]
		void OnUp (float p0, float p1);

	}
}
