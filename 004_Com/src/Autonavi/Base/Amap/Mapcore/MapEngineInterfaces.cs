/*
 * Declares C# views of three Java interfaces so the Android binding runtime can connect Java code
 * and .NET objects. Each interface's Register attribute names the Java interface with slashes, as
 * JNI expects, and names an invoker type that wraps a Java object implementing the interface when
 * .NET receives it. Each method's Register gives the Java method name, its JNI signature and a
 * connector naming a static handler getter on that invoker. When Java calls into a .NET
 * implementation, the runtime finds the handler through that connector. If any of the three
 * strings stops matching the Java side, the call fails at run time, not at compile time.
 */
using Android.Runtime;

namespace Com.Autonavi.Base.Amap.Mapcore {
	[global::Android.Runtime.Register ("com/autonavi/base/amap/mapcore/IAMapEngineCallback", "", "Com.Autonavi.Base.Amap.Mapcore.IAMapEngineCallbackInvoker")]
	public interface IAMapEngineCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// The signature "(I[B)V" reads as an int and a byte array, returning void. The first
		/// argument must equal the Java method name exactly, case included, because JNI lookup is
		/// case-sensitive.
		/// </summary>
		[Register ("OnIndoorBuildingActivity", "(I[B)V", "GetOnIndoorBuildingActivity_IarrayBHandler:Com.Autonavi.Base.Amap.Mapcore.IAMapEngineCallbackInvoker, Shared.Droid.QualaZo")]
		void OnIndoorBuildingActivity (int p0, byte[] p1);

		/// <summary>
		/// The connector string names a handler on the invoker plus the assembly
		/// "Shared.Droid.QualaZo". Renaming that assembly breaks every callback registered this
		/// way.
		/// </summary>
		[Register ("cancelRequireMapData", "(Ljava/lang/Object;)V", "GetCancelRequireMapData_Ljava_lang_Object_Handler:Com.Autonavi.Base.Amap.Mapcore.IAMapEngineCallbackInvoker, Shared.Droid.QualaZo")]
		void CancelRequireMapData (global::Java.Lang.Object p0);

		/// <summary>
		/// "()I" means no parameters and an int result.
		/// </summary>
		[Register ("generateRequestId", "()I", "GetGenerateRequestIdHandler:Com.Autonavi.Base.Amap.Mapcore.IAMapEngineCallbackInvoker, Shared.Droid.QualaZo")]
		int GenerateRequestId ();

		[Register ("onMapRender", "(II)V", "GetOnMapRender_IIHandler:Com.Autonavi.Base.Amap.Mapcore.IAMapEngineCallbackInvoker, Shared.Droid.QualaZo")]
		void OnMapRender (int p0, int p1);

		/// <summary>
		/// An object type is written as L, then the class path, then a semicolon. Here a C# string
		/// travels as java.lang.String between the two ints.
		/// </summary>
		[Register ("reloadMapResource", "(ILjava/lang/String;I)V", "GetReloadMapResource_ILjava_lang_String_IHandler:Com.Autonavi.Base.Amap.Mapcore.IAMapEngineCallbackInvoker, Shared.Droid.QualaZo")]
		void ReloadMapResource (int p0, string p1, int p2);

		/// <summary>
		/// "(III)[B" is three ints returning a byte array. A null return reaches Java as a null
		/// array.
		/// </summary>
		[Register ("requireCharBitmap", "(III)[B", "GetRequireCharBitmap_IIIHandler:Com.Autonavi.Base.Amap.Mapcore.IAMapEngineCallbackInvoker, Shared.Droid.QualaZo")]
		byte[] RequireCharBitmap (int p0, int p1, int p2);

		/// <summary>
		/// "(I[III)[B" decodes as an int, an int array, two ints, then a byte array as the result.
		/// This matches the C# parameter order p0 to p3.
		/// </summary>
		[Register ("requireCharsWidths", "(I[III)[B", "GetRequireCharsWidths_IarrayIIIHandler:Com.Autonavi.Base.Amap.Mapcore.IAMapEngineCallbackInvoker, Shared.Droid.QualaZo")]
		byte[] RequireCharsWidths (int p0, int[] p1, int p2, int p3);

		/// <summary>
		/// Obsolete only makes C# callers get a compiler warning. Java can still invoke the method
		/// through its registration.
		/// </summary>
		[global::System.Obsolete ("deprecated")]
		[Register ("requireMapData", "(I[B)V", "GetRequireMapData_IarrayBHandler:Com.Autonavi.Base.Amap.Mapcore.IAMapEngineCallbackInvoker, Shared.Droid.QualaZo")]
		void RequireMapData (int p0, byte[] p1);

		/// <summary>
		/// This has the same parameters as RequireMapData but the signature ends in I, so the Java
		/// caller expects an int back.
		/// </summary>
		[Register ("requireMapDataAsyn", "(I[B)I", "GetRequireMapDataAsyn_IarrayBHandler:Com.Autonavi.Base.Amap.Mapcore.IAMapEngineCallbackInvoker, Shared.Droid.QualaZo")]
		int RequireMapDataAsyn (int p0, byte[] p1);

		[Register ("requireMapRender", "(III)V", "GetRequireMapRender_IIIHandler:Com.Autonavi.Base.Amap.Mapcore.IAMapEngineCallbackInvoker, Shared.Droid.QualaZo")]
		void RequireMapRender (int p0, int p1, int p2);

		[Register ("requireMapResource", "(ILjava/lang/String;)[B", "GetRequireMapResource_ILjava_lang_String_Handler:Com.Autonavi.Base.Amap.Mapcore.IAMapEngineCallbackInvoker, Shared.Droid.QualaZo")]
		byte[] RequireMapResource (int p0, string p1);
	}
}

namespace Com.Autonavi.Base.Amap.Mapcore.Interfaces {
	/// <summary>
	/// The four draw callbacks share the signature "(ILcom/autonavi/base/ae/gmap/GLMapState;)V".
	/// Each therefore receives an int and a GLMapState wrapped as its bound C# peer type.
	/// </summary>
	[global::Android.Runtime.Register ("com/autonavi/base/amap/mapcore/interfaces/IAMapListener", "", "Com.Autonavi.Base.Amap.Mapcore.Interfaces.IAMapListenerInvoker")]
	public interface IAMapListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		[Register ("afterAnimation", "()V", "GetAfterAnimationHandler:Com.Autonavi.Base.Amap.Mapcore.Interfaces.IAMapListenerInvoker, Shared.Droid.QualaZo")]
		void AfterAnimation ();

		[Register ("afterDrawFrame", "(ILcom/autonavi/base/ae/gmap/GLMapState;)V", "GetAfterDrawFrame_ILcom_autonavi_base_ae_gmap_GLMapState_Handler:Com.Autonavi.Base.Amap.Mapcore.Interfaces.IAMapListenerInvoker, Shared.Droid.QualaZo")]
		void AfterDrawFrame (int p0, global::Com.Autonavi.Base.AE.Gmap.GLMapState p1);

		[Register ("afterDrawLabel", "(ILcom/autonavi/base/ae/gmap/GLMapState;)V", "GetAfterDrawLabel_ILcom_autonavi_base_ae_gmap_GLMapState_Handler:Com.Autonavi.Base.Amap.Mapcore.Interfaces.IAMapListenerInvoker, Shared.Droid.QualaZo")]
		void AfterDrawLabel (int p0, global::Com.Autonavi.Base.AE.Gmap.GLMapState p1);

		[Register ("afterRendererOver", "(ILcom/autonavi/base/ae/gmap/GLMapState;)V", "GetAfterRendererOver_ILcom_autonavi_base_ae_gmap_GLMapState_Handler:Com.Autonavi.Base.Amap.Mapcore.Interfaces.IAMapListenerInvoker, Shared.Droid.QualaZo")]
		void AfterRendererOver (int p0, global::Com.Autonavi.Base.AE.Gmap.GLMapState p1);

		[Register ("beforeDrawLabel", "(ILcom/autonavi/base/ae/gmap/GLMapState;)V", "GetBeforeDrawLabel_ILcom_autonavi_base_ae_gmap_GLMapState_Handler:Com.Autonavi.Base.Amap.Mapcore.Interfaces.IAMapListenerInvoker, Shared.Droid.QualaZo")]
		void BeforeDrawLabel (int p0, global::Com.Autonavi.Base.AE.Gmap.GLMapState p1);
	}

	[global::Android.Runtime.Register ("com/autonavi/base/amap/mapcore/interfaces/IAnimation", "", "Com.Autonavi.Base.Amap.Mapcore.Interfaces.IAnimationInvoker")]
	public interface IAnimation : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// The parameter type comes from a different Java package than this interface. Its C#
		/// binding must exist under the matching namespace for this to compile.
		/// </summary>
		[Register ("setAnimation", "(Lcom/autonavi/amap/mapcore/animation/GLAnimation;)V", "GetSetAnimation_Lcom_autonavi_amap_mapcore_animation_GLAnimation_Handler:Com.Autonavi.Base.Amap.Mapcore.Interfaces.IAnimationInvoker, Shared.Droid.QualaZo")]
		void SetAnimation (global::Com.Autonavi.Amap.Mapcore.Animation.GLAnimation p0);

		/// <summary>
		/// The $ in the JNI name marks AnimationListener as a nested Java type. It maps to the
		/// nested C# interface Animation.IAnimationListener.
		/// </summary>
		[Register ("setAnimationListener", "(Lcom/amap/api/maps/model/animation/Animation$AnimationListener;)V", "GetSetAnimationListener_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_Handler:Com.Autonavi.Base.Amap.Mapcore.Interfaces.IAnimationInvoker, Shared.Droid.QualaZo")]
		void SetAnimationListener (global::Com.Amap.Api.Maps.Model.Animation.Animation.IAnimationListener p0);

		/// <summary>
		/// Z is the JNI code for boolean, so "()Z" returns a C# bool.
		/// </summary>
		[Register ("startAnimation", "()Z", "GetStartAnimationHandler:Com.Autonavi.Base.Amap.Mapcore.Interfaces.IAnimationInvoker, Shared.Droid.QualaZo")]
		bool StartAnimation ();
	}
}
