/*
 * Turns calls to a Java options-change listener into a C# event raised with the stored sender and
 * the three option indexes. The Java object comes from the registered mono/ class name and is
 * finished with its no-argument constructor.
 */
using System;
using Android.Runtime;

namespace Com.Renveto.Widget.Pickerview.Listener
{
	[global::Android.Runtime.Register ("mono/com/renveto/widget/pickerview/listener/OnOptionsSelectChangeListenerImplementor")]
	internal sealed class IOnOptionsSelectChangeListenerImplementor
		: global::Java.Lang.Object, IOnOptionsSelectChangeListener
	{

		object sender;

		public IOnOptionsSelectChangeListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/renveto/widget/pickerview/listener/OnOptionsSelectChangeListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			// Runs the Java ()V constructor after the base constructor has bound this managed
			// object to the new handle.
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle,
						"()V");
			this.sender = sender;
		}

		public global::System.EventHandler<OptionsSelectChangeEventArgs> Handler;

		public void OnOptionsSelectChanged (int p0, int p1, int p2)
		{
			var __h = Handler;
			// With no handlers, the change is dropped. Otherwise OnOptionsSelectChanged(1, 0, 2)
			// passes 1, 0 and 2 to the args constructor in that order.
			if (__h != null)
				__h (sender, new OptionsSelectChangeEventArgs (p0, p1, p2));
		}

		internal static bool __IsEmpty (IOnOptionsSelectChangeListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
