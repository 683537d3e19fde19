/*
 * Declares C# bindings for seven picker listener and callback interfaces, each with exactly one
 * method. .NET code can implement any of them and pass the object to Java, which calls back
 * through the handler named in that method's Register connector. Dates arrive as Java.Util.Date
 * and views as Android.Views.View.
 */
using Android.Runtime;

namespace Com.Renveto.Widget.Pickerview.Listener {
	[global::Android.Runtime.Register ("com/renveto/widget/pickerview/listener/CustomListener", "", "Com.Renveto.Widget.Pickerview.Listener.ICustomListenerInvoker")]
	public interface ICustomListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// The only argument is the Java view, which arrives wrapped as an Android.Views.View peer.
		/// </summary>
		[Register ("customLayout", "(Landroid/view/View;)V", "GetCustomLayout_Landroid_view_View_Handler:Com.Renveto.Widget.Pickerview.Listener.ICustomListenerInvoker, Shared.Droid.QualaZo")]
		void CustomLayout (global::Android.Views.View p0);
	}

	[global::Android.Runtime.Register ("com/renveto/widget/pickerview/listener/OnDismissListener", "", "Com.Renveto.Widget.Pickerview.Listener.IOnDismissListenerInvoker")]
	public interface IOnDismissListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// "Ljava/lang/Object;" accepts any Java object, so implementers must inspect or cast p0.
		/// </summary>
		[Register ("onDismiss", "(Ljava/lang/Object;)V", "GetOnDismiss_Ljava_lang_Object_Handler:Com.Renveto.Widget.Pickerview.Listener.IOnDismissListenerInvoker, Shared.Droid.QualaZo")]
		void OnDismiss (global::Java.Lang.Object p0);
	}

	[global::Android.Runtime.Register ("com/renveto/widget/pickerview/listener/OnOptionsSelectChangeListener", "", "Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListenerInvoker")]
	public interface IOnOptionsSelectChangeListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// "(III)V" delivers three ints in order p0, p1, p2.
		/// </summary>
		[Register ("onOptionsSelectChanged", "(III)V", "GetOnOptionsSelectChanged_IIIHandler:Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListenerInvoker, Shared.Droid.QualaZo")]
		void OnOptionsSelectChanged (int p0, int p1, int p2);
	}

	[global::Android.Runtime.Register ("com/renveto/widget/pickerview/listener/OnOptionsSelectListener", "", "Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectListenerInvoker")]
	public interface IOnOptionsSelectListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// This is the same three ints as the change listener, plus a trailing Android view
		/// argument.
		/// </summary>
		[Register ("onOptionsSelect", "(IIILandroid/view/View;)V", "GetOnOptionsSelect_IIILandroid_view_View_Handler:Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectListenerInvoker, Shared.Droid.QualaZo")]
		void OnOptionsSelect (int p0, int p1, int p2, global::Android.Views.View p3);
	}

	[global::Android.Runtime.Register ("com/renveto/widget/pickerview/listener/OnTimeSelectChangeListener", "", "Com.Renveto.Widget.Pickerview.Listener.IOnTimeSelectChangeListenerInvoker")]
	public interface IOnTimeSelectChangeListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// This signature carries a java.util.Date. ISelectTimeCallback below reuses the method
		/// name onTimeSelectChanged with "()V", which is legal because the two belong to different
		/// Java interfaces.
		/// </summary>
		[Register ("onTimeSelectChanged", "(Ljava/util/Date;)V", "GetOnTimeSelectChanged_Ljava_util_Date_Handler:Com.Renveto.Widget.Pickerview.Listener.IOnTimeSelectChangeListenerInvoker, Shared.Droid.QualaZo")]
		void OnTimeSelectChanged (global::Java.Util.Date p0);
	}

	[global::Android.Runtime.Register ("com/renveto/widget/pickerview/listener/OnTimeSelectListener", "", "Com.Renveto.Widget.Pickerview.Listener.IOnTimeSelectListenerInvoker")]
	public interface IOnTimeSelectListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// "(Ljava/util/Date;Landroid/view/View;)V" passes a date and then a view.
		/// </summary>
		[Register ("onTimeSelect", "(Ljava/util/Date;Landroid/view/View;)V", "GetOnTimeSelect_Ljava_util_Date_Landroid_view_View_Handler:Com.Renveto.Widget.Pickerview.Listener.IOnTimeSelectListenerInvoker, Shared.Droid.QualaZo")]
		void OnTimeSelect (global::Java.Util.Date p0, global::Android.Views.View p1);
	}

	[global::Android.Runtime.Register ("com/renveto/widget/pickerview/listener/ISelectTimeCallback", "", "Com.Renveto.Widget.Pickerview.Listener.ISelectTimeCallbackInvoker")]
	public interface ISelectTimeCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// This takes no arguments, so implementers get no date and must read any selected time
		/// elsewhere.
		/// </summary>
		[Register ("onTimeSelectChanged", "()V", "GetOnTimeSelectChangedHandler:Com.Renveto.Widget.Pickerview.Listener.ISelectTimeCallbackInvoker, Shared.Droid.QualaZo")]
		void OnTimeSelectChanged ();
	}
}
