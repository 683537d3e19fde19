/*
 * Turns calls to a Java item-selected listener into a C# event. The runtime creates a Java object
 * under the mono/ class name, and its OnItemSelected calls land here. Each call raises Handler
 * with the stored sender and an ItemSelectedEventArgs.
 */
using System;
using Android.Runtime;

namespace Com.Renveto.Widget.Pickerview.Contrarywind.Listener
{
	[global::Android.Runtime.Register ("mono/com/renveto/widget/pickerview/contrarywind/listener/OnItemSelectedListenerImplementor")]
	internal sealed class IOnItemSelectedListenerImplementor
		: global::Java.Lang.Object, IOnItemSelectedListener
	{

		object sender;

		public IOnItemSelectedListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/renveto/widget/pickerview/contrarywind/listener/OnItemSelectedListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle,
						"()V");
			this.sender = sender;
		}

		public global::System.EventHandler<ItemSelectedEventArgs> Handler;

		public void OnItemSelected (int p0)
		{
			// Copied to a local first, so a handler removed between the null check and the call
			// cannot cause a null invoke. With no handlers, the selection is dropped.
			var __h = Handler;
			if (__h != null)
				__h (sender, new ItemSelectedEventArgs (p0));
		}

		internal static bool __IsEmpty (IOnItemSelectedListenerImplementor value)
		{
			// True once every handler has been removed. The value argument must not be null.
			return value.Handler == null;
		}
	}

	public class ItemSelectedEventArgs : global::System.EventArgs
	{

		/// <summary>
		/// For example, OnItemSelected(3) gives an args object whose P0 is 3.
		/// </summary>
		public ItemSelectedEventArgs (int p0)
		{
			this.p0 = p0;
		}

		int p0;
		public int P0 {
			get { return p0; }
		}
	}
}
