/*
 * Wraps a Java key-exchange object that is built from two BigInteger values and an int. It exposes
 * a DHPrivateKey and a DHPublicKey, the BigIntegers returned by getG and getP, and a secret as a
 * byte array. GenerateSecretKey passes a BigInteger to the Java method of that name, and
 * GetSecretKey reads a byte array back; the wrapper keeps no state of its own between them, and
 * every call goes straight to Java. The static n_ callbacks and their cached cb_ delegates route
 * Java calls back into managed overrides.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Blufi.Melsarel.Security
{
	[Register ("blufi/melsarel/security/BlufiDH", DoNotGenerateAcw = true)]
	public class BlufiDH : Java.Lang.Object
	{
		/// <summary>
		/// Single peer-member table for the Java class blufi/melsarel/security/BlufiDH, used by
		/// every member below.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("blufi/melsarel/security/BlufiDH", typeof (BlufiDH));

		/// <summary>
		/// Callback delegates for each overridable Java method; each is created lazily by its
		/// Get...Handler and then reused.
		/// </summary>
		static Delegate cb_getPrivateKey;
		static Delegate cb_getPublicKey;
		static Delegate cb_generateSecretKey_Ljava_math_BigInteger_;
		static Delegate cb_getG;
		static Delegate cb_getP;
		static Delegate cb_getSecretKey;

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

		/// <summary>
		/// Wraps an existing Java object; transfer controls whether this wrapper owns the
		/// reference.
		/// </summary>
		protected BlufiDH (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Ljava/math/BigInteger;Ljava/math/BigInteger;I)V", "")]
		public unsafe BlufiDH (Java.Math.BigInteger p0, Java.Math.BigInteger p1, int p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Ljava/math/BigInteger;Ljava/math/BigInteger;I)V";
			// If a Java object is already attached, the constructor does nothing more.
			if (Handle != IntPtr.Zero)
				return;

			// A null BigInteger is sent as IntPtr.Zero, that is, Java null; p2 travels by value as
			// a Java int.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
			__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : p1.Handle);
			__args [2] = new JniArgumentValue (p2);
			// The local reference from StartCreateInstance becomes this wrapper's handle before
			// FinishCreateInstance runs the three-argument Java constructor with the same
			// arguments.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		static Delegate GetGetPrivateKeyHandler ()
		{
			if (cb_getPrivateKey == null)
				cb_getPrivateKey = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPrivateKey);
			return cb_getPrivateKey;
		}

		/// <summary>
		/// Called from Java: reads the managed peer's PrivateKey and returns it as a local JNI
		/// reference for the Java caller.
		/// </summary>
		static IntPtr n_GetPrivateKey (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<BlufiDH> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PrivateKey);
		}

		public virtual unsafe Javax.Crypto.Interfaces.IDHPrivateKey PrivateKey {
			[Register ("getPrivateKey", "()Ljavax/crypto/interfaces/DHPrivateKey;", "GetGetPrivateKeyHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getPrivateKey.()Ljavax/crypto/interfaces/DHPrivateKey;", this, null);
				// GetObject wraps the returned reference as IDHPrivateKey and takes over its local
				// reference.
				return Java.Lang.Object.GetObject<Javax.Crypto.Interfaces.IDHPrivateKey> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetPublicKeyHandler ()
		{
			if (cb_getPublicKey == null)
				cb_getPublicKey = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPublicKey);
			return cb_getPublicKey;
		}

		static IntPtr n_GetPublicKey (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<BlufiDH> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PublicKey);
		}

		public virtual unsafe Javax.Crypto.Interfaces.IDHPublicKey PublicKey {
			[Register ("getPublicKey", "()Ljavax/crypto/interfaces/DHPublicKey;", "GetGetPublicKeyHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getPublicKey.()Ljavax/crypto/interfaces/DHPublicKey;", this, null);
				return Java.Lang.Object.GetObject<Javax.Crypto.Interfaces.IDHPublicKey> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGenerateSecretKey_Ljava_math_BigInteger_Handler ()
		{
			if (cb_generateSecretKey_Ljava_math_BigInteger_ == null)
				cb_generateSecretKey_Ljava_math_BigInteger_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GenerateSecretKey_Ljava_math_BigInteger_);
			return cb_generateSecretKey_Ljava_math_BigInteger_;
		}

		/// <summary>
		/// Wraps the incoming Java BigInteger without owning it, then calls the virtual method so
		/// that a managed override runs.
		/// </summary>
		static void n_GenerateSecretKey_Ljava_math_BigInteger_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<BlufiDH> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = Java.Lang.Object.GetObject<Java.Math.BigInteger> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GenerateSecretKey (p0);
		}

		[Register ("generateSecretKey", "(Ljava/math/BigInteger;)V", "GetGenerateSecretKey_Ljava_math_BigInteger_Handler")]
		public virtual unsafe void GenerateSecretKey (Java.Math.BigInteger p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Null becomes Java null (IntPtr.Zero); what Java does with it is up to
			// generateSecretKey.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("generateSecretKey.(Ljava/math/BigInteger;)V", this, __args);
		}

		static Delegate GetGetGHandler ()
		{
			if (cb_getG == null)
				cb_getG = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetG);
			return cb_getG;
		}

		/// <summary>
		/// Java-side entry for GetG: returns the managed result as a local JNI reference.
		/// </summary>
		static IntPtr n_GetG (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<BlufiDH> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetG ());
		}

		[Register ("getG", "()Ljava/math/BigInteger;", "GetGetGHandler")]
		public virtual unsafe Java.Math.BigInteger GetG ()
		{
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getG.()Ljava/math/BigInteger;", this, null);
			return Java.Lang.Object.GetObject<Java.Math.BigInteger> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetGetPHandler ()
		{
			if (cb_getP == null)
				cb_getP = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetP);
			return cb_getP;
		}

		static IntPtr n_GetP (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<BlufiDH> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetP ());
		}

		[Register ("getP", "()Ljava/math/BigInteger;", "GetGetPHandler")]
		public virtual unsafe Java.Math.BigInteger GetP ()
		{
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getP.()Ljava/math/BigInteger;", this, null);
			return Java.Lang.Object.GetObject<Java.Math.BigInteger> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetGetSecretKeyHandler ()
		{
			if (cb_getSecretKey == null)
				cb_getSecretKey = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSecretKey);
			return cb_getSecretKey;
		}

		static IntPtr n_GetSecretKey (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<BlufiDH> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.NewArray turns the managed byte array into a Java byte[] returned to the Java
			// caller.
			return JNIEnv.NewArray (__this.GetSecretKey ());
		}

		[Register ("getSecretKey", "()[B", "GetGetSecretKeyHandler")]
		public virtual unsafe byte[] GetSecretKey ()
		{
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getSecretKey.()[B", this, null);
			// GetArray converts the returned Java byte[] into a managed byte array and releases
			// the local reference.
			return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}
	}
}
