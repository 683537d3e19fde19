/*
 * Wraps a Java class whose static getMD5Bytes takes and returns a byte array. Callers use the
 * static GetMD5Bytes and need no instance, though the public constructor still creates one in
 * Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Blufi.Melsarel.Security
{
	[Register ("blufi/melsarel/security/BlufiMD5", DoNotGenerateAcw = true)]
	public class BlufiMD5 : Java.Lang.Object
	{
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("blufi/melsarel/security/BlufiMD5", typeof (BlufiMD5));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected BlufiMD5 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public unsafe BlufiMD5 () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";
			if (Handle != IntPtr.Zero)
				return;

			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// p0 becomes the Java array __z for the call. The finally block copies __z back into p0
		/// and deletes its local reference, but only when p0 is non-null, so changes Java makes to
		/// the input array show up in the caller's array.
		/// </summary>
		[Register ("getMD5Bytes", "([B)[B", "")]
		public unsafe static byte[] GetMD5Bytes (byte[] p0)
		{
			IntPtr __z = JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (__z);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getMD5Bytes.([B)[B", __args);
				// The returned Java array is converted to a managed byte array, and its local
				// reference is released.
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				if (p0 != null) {
					JNIEnv.CopyArray (__z, p0);
					JNIEnv.DeleteLocalRef (__z);
				}
			}
		}
	}
}
