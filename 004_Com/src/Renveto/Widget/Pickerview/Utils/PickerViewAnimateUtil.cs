/*
 * Exposes one static Java method to C#. GetAnimationResource passes an int and a bool to the Java
 * class and returns the int it gives back, with no checks or changes on the managed side. The
 * class is otherwise the usual peer plumbing: a lazily cached class reference, a member table for
 * calls, and constructors that either wrap an existing Java object or create a new one.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renveto.Widget.Pickerview.Utils
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='PickerViewAnimateUtil']"
	[global::Android.Runtime.Register ("com/renveto/widget/pickerview/utils/PickerViewAnimateUtil", DoNotGenerateAcw=true)]
	public class PickerViewAnimateUtil : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/pickerview/utils/PickerViewAnimateUtil", typeof (PickerViewAnimateUtil));
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// The class is looked up once and cached in java_class_handle.
				return JNIEnv.FindClass ("com/renveto/widget/pickerview/utils/PickerViewAnimateUtil", ref java_class_handle);
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PickerViewAnimateUtil); }
		}

		protected PickerViewAnimateUtil (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='PickerViewAnimateUtil']/constructor[@name='PickerViewAnimateUtil' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe PickerViewAnimateUtil () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a handle already exists, so only one Java object is created per
			// peer.
			if (Handle != IntPtr.Zero)
				return;

			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='PickerViewAnimateUtil']/method[@name='getAnimationResource' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[Register ("getAnimationResource", "(IZ)I", "")]
		public static unsafe int GetAnimationResource (int gravity, bool isInAnimation)
		{
			// The gravity int goes into slot 0 and the bool into slot 1, matching the "(IZ)I"
			// signature.
			const string __id = "getAnimationResource.(IZ)I";
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (gravity);
			__args [1] = new JniArgumentValue (isInAnimation);
			// The int result is returned unchanged. No managed-side lookup or validation is done
			// on it.
			var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
			return __rm;
		}
	}
}
