/*
 * Wraps the Java class blufi/melsarel/response/BlufiVersionResponse: VersionString reads a string
 * from the Java object, and SetVersionValues passes two ints to it. Both forward through the
 * shared _members table, and their Register attributes name handler factories so Java can call
 * back into managed overrides through the n_ methods.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Blufi.Melsarel.Response
{
	// Metadata.xml XPath class reference: path="/api/package[@name='blufi.melsarel.response']/class[@name='BlufiVersionResponse']"
	[global::Android.Runtime.Register ("blufi/melsarel/response/BlufiVersionResponse", DoNotGenerateAcw=true)]
	public class BlufiVersionResponse : global::Java.Lang.Object {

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

		protected BlufiVersionResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='blufi.melsarel.response']/class[@name='BlufiVersionResponse']/constructor[@name='BlufiVersionResponse' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BlufiVersionResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the Java object exists, for example when Java
			// created it, so no second one is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// GetType() lets a managed subclass get an instance of its own Java class through
				// the ()V constructor.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// The handle is attached before FinishCreateInstance, which runs the constructor
				// on the bound object.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		static Delegate cb_getVersionString;
#pragma warning disable 0169
		/// <summary>
		/// Builds the getVersionString callback delegate once and returns it on later requests.
		/// </summary>
		static Delegate GetGetVersionStringHandler ()
		{
			if (cb_getVersionString == null)
				cb_getVersionString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetVersionString);
			return cb_getVersionString;
		}

		static IntPtr n_GetVersionString (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this belongs to the Java caller.
			global::Blufi.Melsarel.Response.BlufiVersionResponse __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Response.BlufiVersionResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.VersionString);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel.response']/class[@name='BlufiVersionResponse']/method[@name='getVersionString' and count(parameter)=0]"
		public virtual unsafe string? VersionString {
			[Register ("getVersionString", "()Ljava/lang/String;", "GetGetVersionStringHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getVersionString.()Ljava/lang/String;", this, null);
					// TransferLocalRef releases the Java string reference after conversion; a null
					// Java string gives null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached callback delegate for setVersionValues with two int arguments.
		/// </summary>
		static Delegate cb_setVersionValues_II;
#pragma warning disable 0169
		static Delegate GetSetVersionValues_IIHandler ()
		{
			if (cb_setVersionValues_II == null)
				cb_setVersionValues_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int>) n_SetVersionValues_II);
			return cb_setVersionValues_II;
		}

		static void n_SetVersionValues_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::Blufi.Melsarel.Response.BlufiVersionResponse __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Response.BlufiVersionResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Calls the virtual method, so a managed override receives both ints.
			__this.SetVersionValues (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel.response']/class[@name='BlufiVersionResponse']/method[@name='setVersionValues' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("setVersionValues", "(II)V", "GetSetVersionValues_IIHandler")]
		public virtual unsafe void SetVersionValues (int p0, int p1)
		{
			try {
				// Two stack slots; p0 and p1 keep their order, matching the "(II)V" signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setVersionValues.(II)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Shared member table built at type initialization; every call above resolves its Java
		/// method through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("blufi/melsarel/response/BlufiVersionResponse", typeof (BlufiVersionResponse));
	}
}
