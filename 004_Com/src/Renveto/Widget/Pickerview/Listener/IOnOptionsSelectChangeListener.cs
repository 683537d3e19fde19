/*
 * Connects a Java listener interface whose onOptionsSelectChanged method takes three ints to .NET.
 * IOnOptionsSelectChangeListenerInvoker validates the wrapped Java object, caches its class and
 * method id, and forwards managed calls with the three ints packed in order. The static
 * n_OnOptionsSelectChanged callback receives calls from Java, finds the managed listener and
 * passes the ints through unchanged. OptionsSelectChangeEventArgs carries three ints under the
 * names P0, P1 and P2.
 */
using System;
using Android.Runtime;

namespace Com.Renveto.Widget.Pickerview.Listener
{
	[global::Android.Runtime.Register ("com/renveto/widget/pickerview/listener/OnOptionsSelectChangeListener", DoNotGenerateAcw=true)]
	internal class IOnOptionsSelectChangeListenerInvoker : global::Java.Lang.Object, global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListener {
		/// <summary>
		/// Looked up once per process for the type check in Validate.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/renveto/widget/pickerview/listener/OnOptionsSelectChangeListener");

		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/renveto/widget/pickerview/listener/OnOptionsSelectChangeListener", typeof (IOnOptionsSelectChangeListenerInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static IOnOptionsSelectChangeListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListener> (handle, transfer);
		}

		/// <summary>
		/// Evaluated inside the base constructor call, so a handle that does not implement the Java
		/// interface throws before the wrapper owns it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.renveto.widget.pickerview.listener.OnOptionsSelectChangeListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Releases the global class reference and zeroes it, so a second Dispose does not
			// delete it again.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IOnOptionsSelectChangeListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Keeps a global reference to the object's runtime class for method lookups, then
			// frees the temporary local reference.
			var jniClass = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (jniClass);
			JNIEnv.DeleteLocalRef (jniClass);
		}

#pragma warning disable 0169
		static Delegate cb_onOptionsSelectChanged_III;
		static Delegate GetOnOptionsSelectChanged_IIIHandler ()
		{
			// The delegate is created once and cached in the static field.
			if (cb_onOptionsSelectChanged_III == null)
				cb_onOptionsSelectChanged_III = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, int>) n_OnOptionsSelectChanged_III);
			return cb_onOptionsSelectChanged_III;
		}

		static void n_OnOptionsSelectChanged_III (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
		{
			// The Java references are borrowed, not owned, so DoNotTransfer leaves them to the
			// Java caller. The ints need no conversion.
			global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListener __this = global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnOptionsSelectChanged (p0, p1, p2);
		}
#pragma warning restore 0169

		IntPtr id_onOptionsSelectChanged_III;
		public unsafe void OnOptionsSelectChanged (int p0, int p1, int p2)
		{
			// Looked up on the first call using the "(III)V" signature and reused afterwards.
			if (id_onOptionsSelectChanged_III == IntPtr.Zero)
				id_onOptionsSelectChanged_III = JNIEnv.GetMethodID (class_ref, "onOptionsSelectChanged", "(III)V");
			JValue* __args = stackalloc JValue [3];
			// Argument order matches the Java parameters. For example, a call (2, 0, 5) fills
			// slots 0, 1 and 2 with 2, 0 and 5.
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onOptionsSelectChanged_III, __args);
		}
	}

	public class OptionsSelectChangeEventArgs : global::System.EventArgs
	{

		/// <summary>
		/// Stores the three values in call order with no checks.
		/// </summary>
		public OptionsSelectChangeEventArgs (int p0, int p1, int p2)
		{
			this.p0 = p0;
			this.p1 = p1;
			this.p2 = p2;
		}

		int p0;
		public int P0 {
			get { return p0; }
		}

		int p1;
		public int P1 {
			get { return p1; }
		}

		int p2;
		public int P2 {
			get { return p2; }
		}
	}
}
