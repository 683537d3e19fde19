/*
 * Wraps a Java AES helper constructed from two byte arrays and a string. Encrypt and Decrypt each
 * copy a managed byte[] into a fresh Java array, call the Java method, and copy the returned Java
 * array into a new managed one. Afterwards the input is copied back so that in-place changes made
 * by Java are visible to the caller. The n_ methods carry Java calls into the C# virtual methods,
 * so a subclass override also serves Java callers.
 */
#nullable restore
using System;
using Android.Runtime;
using Java.Interop;

namespace Blufi.Melsarel.Security {

	// Metadata.xml XPath class reference: path="/api/package[@name='blufi.melsarel.security']/class[@name='BlufiAES']"
	[global::Android.Runtime.Register ("blufi/melsarel/security/BlufiAES", DoNotGenerateAcw=true)]
	public class BlufiAES : global::Java.Lang.Object {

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

		/// <summary>
		/// Used when Java returns an existing BlufiAES; no Java constructor runs.
		/// </summary>
		protected BlufiAES (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='blufi.melsarel.security']/class[@name='BlufiAES']/constructor[@name='BlufiAES' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='byte[]']]"
		[Register (".ctor", "([BLjava/lang/String;[B)V", "")]
		public unsafe BlufiAES (byte[]? p0, string? p1, byte[]? p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returning here avoids building a second Java object when the peer was created from
			// the Java side.
			if (Handle != IntPtr.Zero)
				return;

			// Each argument becomes a JNI local reference: the arrays are copied element by
			// element and the string is converted to a Java string. A null argument yields
			// IntPtr.Zero.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewArray (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				var __r = _members.InstanceMethods.StartCreateInstance ("([BLjava/lang/String;[B)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("([BLjava/lang/String;[B)V", this, __args);
			} finally {
				// Array references are copied back and freed only when an array was made. The
				// string reference is always released; as a string it has no contents to copy
				// back.
				if (p0 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_p0, p0);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				if (p2 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_p2, p2);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
				}
			}
		}

#pragma warning disable 0169
		static Delegate GetDecrypt_arrayBHandler ()
		{
			if (cb_decrypt_arrayB == null)
				cb_decrypt_arrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Decrypt_arrayB);
			return cb_decrypt_arrayB;
		}

		/// <summary>
		/// Converts the Java argument to a managed array and calls the virtual Decrypt. The managed
		/// result is turned into a new Java array, and that local reference is returned to the Java
		/// caller.
		/// </summary>
		static IntPtr n_Decrypt_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Blufi.Melsarel.Security.BlufiAES __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Security.BlufiAES> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[] p0 = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			var __ret = global::Android.Runtime.JNIEnv.NewArray (__this.Decrypt (p0));
			// The input is written back after the call, so Java sees any in-place change an
			// override made.
			if (p0 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		static Delegate cb_decrypt_arrayB;
#pragma warning disable 0169
		static Delegate GetEncrypt_arrayBHandler ()
		{
			if (cb_encrypt_arrayB == null)
				cb_encrypt_arrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Encrypt_arrayB);
			return cb_encrypt_arrayB;
		}

		/// <summary>
		/// Same flow as n_Decrypt, dispatching to the virtual Encrypt.
		/// </summary>
		static IntPtr n_Encrypt_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Blufi.Melsarel.Security.BlufiAES __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Security.BlufiAES> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[] p0 = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			var __ret = global::Android.Runtime.JNIEnv.NewArray (__this.Encrypt (p0));
			if (p0 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		static Delegate cb_encrypt_arrayB;
		/// <summary>
		/// Lookup table keyed by the Java class name; the constructor and both instance wrappers go
		/// through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("blufi/melsarel/security/BlufiAES", typeof (BlufiAES));

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel.security']/class[@name='BlufiAES']/method[@name='decrypt' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("decrypt", "([B)[B", "GetDecrypt_arrayBHandler")]
		public virtual unsafe byte[]? Decrypt (byte[]? p0)
		{
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// The Java method returns a byte[] handle, or null.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("decrypt.([B)[B", this, __args);
				// TransferLocalRef lets GetArray take ownership of the returned local reference
				// and free it after copying. A Java null gives a C# null.
				return (byte[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				if (p0 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_p0, p0);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel.security']/class[@name='BlufiAES']/method[@name='encrypt' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("encrypt", "([B)[B", "GetEncrypt_arrayBHandler")]
		public virtual unsafe byte[]? Encrypt (byte[]? p0)
		{
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Invokes Java encrypt with the marshalled input, the same way Decrypt does.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("encrypt.([B)[B", this, __args);
				return (byte[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// Written back only when p0 was non-null. For example, a 3-byte input {1,2,3} that
				// Java leaves untouched comes back unchanged.
				if (p0 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_p0, p0);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

	}
}
