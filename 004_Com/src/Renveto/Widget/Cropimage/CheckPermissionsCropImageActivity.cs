/*
 * Exposes a Java activity class to managed code. Its protected needPermissions string-array field
 * is read and written through JNI, and the default constructor creates the Java instance. The
 * shared _members table caches the class and field lookups that all of these use.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renveto.Widget.Cropimage {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renveto.widget.cropimage']/class[@name='CheckPermissionsCropImageActivity']"
	[global::Android.Runtime.Register ("com/renveto/widget/cropimage/CheckPermissionsCropImageActivity", DoNotGenerateAcw=true)]
	public class CheckPermissionsCropImageActivity : global::Android.App.Activity {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.widget.cropimage']/class[@name='CheckPermissionsCropImageActivity']/field[@name='needPermissions']"
		[Register ("needPermissions")]
		protected global::System.Collections.Generic.IList<string> NeedPermissions {
			// Reads the Java String[] field by its name-and-signature key. TransferLocalRef hands
			// the returned local reference to the wrapper, which then releases it.
			get {
				return global::Android.Runtime.JavaArray<string>.FromJniHandle (_members.InstanceFields.GetObjectValue ("needPermissions.[Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set  {
				// Builds a temporary Java array from the list. The finally block deletes that
				// local reference whether or not the field write succeeds, because the field then
				// holds its own reference.
				global::System.IntPtr native_value = global::Android.Runtime.JavaArray<string>.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("needPermissions.[Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Shared by every instance: it caches the Java class handle and the field and method IDs
		/// looked up by key.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/cropimage/CheckPermissionsCropImageActivity", typeof (CheckPermissionsCropImageActivity));

#pragma warning disable 0109
		internal new static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}
#pragma warning restore 0109

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected CheckPermissionsCropImageActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renveto.widget.cropimage']/class[@name='CheckPermissionsCropImageActivity']/constructor[@name='CheckPermissionsCropImageActivity' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe CheckPermissionsCropImageActivity () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means this peer is already bound to an existing Java instance, so
			// no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			JniObjectReference reference;
			reference = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// Attaches the new Java object's local reference to this wrapper, which takes
			// ownership of it before creation is finished.
			SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

	}
}
