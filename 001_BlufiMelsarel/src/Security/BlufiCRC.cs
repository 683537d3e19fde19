/*
 * Wraps a Java CRC helper. The static CalcCRC copies its byte[] into a Java array, calls the
 * static Java method with the int and that array, and returns the Java int result directly.
 */
#nullable restore
using System;
using Android.Runtime;
using Java.Interop;

namespace Blufi.Melsarel.Security {

	// Metadata.xml XPath class reference: path="/api/package[@name='blufi.melsarel.security']/class[@name='BlufiCRC']"
	[global::Android.Runtime.Register ("blufi/melsarel/security/BlufiCRC", DoNotGenerateAcw=true)]
	public class BlufiCRC : global::Java.Lang.Object {

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected BlufiCRC (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("blufi/melsarel/security/BlufiCRC", typeof (BlufiCRC));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='blufi.melsarel.security']/class[@name='BlufiCRC']/constructor[@name='BlufiCRC' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BlufiCRC () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creating a Java object when the runtime has already attached one.
			if (Handle != IntPtr.Zero)
				return;

			try {

				var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel.security']/class[@name='BlufiCRC']/method[@name='calcCRC' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
		[Register ("calcCRC", "(I[B)I", "")]
		public static unsafe int CalcCRC (int p0, byte[]? p1)
		{
			// A null array is sent as IntPtr.Zero; otherwise a Java copy of the bytes is made.
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewArray (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				// StaticMethods needs no instance, so CalcCRC can be called without constructing a
				// BlufiCRC. The int comes back as is.
				var __rm = _members.StaticMethods.InvokeInt32Method ("calcCRC.(I[B)I", __args);
				return __rm;
			} finally {
				// The array is copied back and freed only if one was created.
				if (p1 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_p1, p1);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				}
			}
		}

	}
}
