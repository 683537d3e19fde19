/*
 * Declares C# bindings for Java callback, view, factory and adapter interfaces. .NET classes can
 * implement them and be handed to Java, and Java implementations can be called from .NET through
 * the invoker named in each type's Register attribute. Each member is tied to a Java method by
 * name and JNI signature. Its connector names a handler getter on that invoker. Properties bind
 * only their getter accessor to a Java get method. The factory returns a lock view through the
 * same binding. The wheel adapter's Java type parameter is erased to Java.Lang.Object on the C#
 * side.
 */
using Android.Runtime;

namespace Com.Autonavi.Base.Custom {
	/// <summary>
	/// Both methods take one int and return nothing, as "(I)V" shows. Their Java names start with
	/// an upper-case letter and are registered exactly that way.
	/// </summary>
	[global::Android.Runtime.Register ("com/autonavi/base/custom/IUnityCallback", "", "Com.Autonavi.Base.Custom.IUnityCallbackInvoker")]
	public interface IUnityCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		[Register ("UnityRenderEvent", "(I)V", "GetUnityRenderEvent_IHandler:Com.Autonavi.Base.Custom.IUnityCallbackInvoker, Shared.Droid.QualaZo")]
		void UnityRenderEvent (int p0);

		[Register ("UnitySetGraphicsDevice", "(I)V", "GetUnitySetGraphicsDevice_IHandler:Com.Autonavi.Base.Custom.IUnityCallbackInvoker, Shared.Droid.QualaZo")]
		void UnitySetGraphicsDevice (int p0);
	}
}

namespace Com.Renveto.Widget.Gdmapkit {
	[global::Android.Runtime.Register ("com/renveto/widget/gdmapkit/OnGeofenceCallback", "", "Com.Renveto.Widget.Gdmapkit.IOnGeofenceCallbackInvoker")]
	public interface IOnGeofenceCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// "(DDFLjava/lang/String;)V" decodes as two doubles, a float and a string, in the same
		/// order as p0 to p3.
		/// </summary>
		[Register ("OnSaveCallback", "(DDFLjava/lang/String;)V", "GetOnSaveCallback_DDFLjava_lang_String_Handler:Com.Renveto.Widget.Gdmapkit.IOnGeofenceCallbackInvoker, Shared.Droid.QualaZo")]
		void OnSaveCallback (double p0, double p1, float p2, string p3);
	}
}

namespace Com.Renveto.Widget.Gesturelock {
	[global::Android.Runtime.Register ("com/renveto/widget/gesturelock/ILockView", "", "Com.Renveto.Widget.Gesturelock.ILockViewInvoker")]
	public interface ILockView : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		/// <summary>
		/// Register sits on the get accessor, which binds the read-only View property to Java
		/// getView. No setter is bound.
		/// </summary>
		global::Android.Views.View View {
			[Register ("getView", "()Landroid/view/View;", "GetGetViewHandler:Com.Renveto.Widget.Gesturelock.ILockViewInvoker, Shared.Droid.QualaZo")]
			get;
		}

		[Register ("onFingerTouch", "()V", "GetOnFingerTouchHandler:Com.Renveto.Widget.Gesturelock.ILockViewInvoker, Shared.Droid.QualaZo")]
		void OnFingerTouch ();

		[Register ("onFingerUpMatched", "()V", "GetOnFingerUpMatchedHandler:Com.Renveto.Widget.Gesturelock.ILockViewInvoker, Shared.Droid.QualaZo")]
		void OnFingerUpMatched ();

		[Register ("onFingerUpUnmatched", "()V", "GetOnFingerUpUnmatchedHandler:Com.Renveto.Widget.Gesturelock.ILockViewInvoker, Shared.Droid.QualaZo")]
		void OnFingerUpUnmatched ();

		[Register ("onNoFinger", "()V", "GetOnNoFingerHandler:Com.Renveto.Widget.Gesturelock.ILockViewInvoker, Shared.Droid.QualaZo")]
		void OnNoFinger ();
	}

	[global::Android.Runtime.Register ("com/renveto/widget/gesturelock/LockViewFactory", "", "Com.Renveto.Widget.Gesturelock.ILockViewFactoryInvoker")]
	public interface ILockViewFactory : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// The result type is the Java interface. A Java object returned here reaches .NET wrapped
		/// through ILockViewInvoker unless it is already a .NET peer.
		/// </summary>
		[Register ("newLockView", "()Lcom/renveto/widget/gesturelock/ILockView;", "GetNewLockViewHandler:Com.Renveto.Widget.Gesturelock.ILockViewFactoryInvoker, Shared.Droid.QualaZo")]
		global::Com.Renveto.Widget.Gesturelock.ILockView NewLockView ();
	}
}

namespace Com.Renveto.Widget.Pickerview.Contrarywind.Adapter {
	/// <summary>
	/// JavaTypeParameters records the Java generic parameter T, but the C# interface is not
	/// generic. GetItem therefore returns Java.Lang.Object, IndexOf accepts one, and callers must
	/// cast.
	/// </summary>
	[global::Android.Runtime.Register ("com/renveto/widget/pickerview/contrarywind/adapter/WheelAdapter", "", "Com.Renveto.Widget.Pickerview.Contrarywind.Adapter.IWheelAdapterInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public interface IWheelAdapter : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// ItemsCount maps to Java getItemsCount with signature "()I".
		int ItemsCount {
			[Register ("getItemsCount", "()I", "GetGetItemsCountHandler:Com.Renveto.Widget.Pickerview.Contrarywind.Adapter.IWheelAdapterInvoker, Shared.Droid.QualaZo")]
			get;
		}

		[Register ("getItem", "(I)Ljava/lang/Object;", "GetGetItem_IHandler:Com.Renveto.Widget.Pickerview.Contrarywind.Adapter.IWheelAdapterInvoker, Shared.Droid.QualaZo")]
		global::Java.Lang.Object GetItem (int p0);

		// The "(Ljava/lang/Object;)I" signature accepts any Java object because T is erased.
		[Register ("indexOf", "(Ljava/lang/Object;)I", "GetIndexOf_Ljava_lang_Object_Handler:Com.Renveto.Widget.Pickerview.Contrarywind.Adapter.IWheelAdapterInvoker, Shared.Droid.QualaZo")]
		int IndexOf (global::Java.Lang.Object p0);
	}
}

namespace Com.Renveto.Widget.Pickerview.Contrarywind.Interfaces {
	[global::Android.Runtime.Register ("com/renveto/widget/pickerview/contrarywind/interfaces/IPickerViewData", "", "Com.Renveto.Widget.Pickerview.Contrarywind.Interfaces.IPickerViewDataInvoker")]
	public interface IPickerViewData : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// The getter binds to Java getPickerViewText and returns a java.lang.String marshalled to
		/// a C# string.
		/// </summary>
		string PickerViewText {
			[Register ("getPickerViewText", "()Ljava/lang/String;", "GetGetPickerViewTextHandler:Com.Renveto.Widget.Pickerview.Contrarywind.Interfaces.IPickerViewDataInvoker, Shared.Droid.QualaZo")]
			get;
		}

	}
}

namespace Com.Renveto.Widget.Pickerview.Contrarywind.Listener {
	[global::Android.Runtime.Register ("com/renveto/widget/pickerview/contrarywind/listener/OnItemSelectedListener", "", "Com.Renveto.Widget.Pickerview.Contrarywind.Listener.IOnItemSelectedListenerInvoker")]
	public interface IOnItemSelectedListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// "(I)V" passes a single int index and returns nothing.
		/// </summary>
		[Register ("onItemSelected", "(I)V", "GetOnItemSelected_IHandler:Com.Renveto.Widget.Pickerview.Contrarywind.Listener.IOnItemSelectedListenerInvoker, Shared.Droid.QualaZo")]
		void OnItemSelected (int p0);
	}
}
