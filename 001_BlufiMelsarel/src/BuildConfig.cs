/*
 * Mirrors the Java library's build constants as C# consts and wraps the Java BuildConfig class,
 * which has only a no-argument constructor.
 */
#nullable restore
using System;
using Android.Runtime;
using Java.Interop;

namespace Blufi.Melsarel {

	// Metadata.xml XPath class reference: path="/api/package[@name='blufi.melsarel']/class[@name='BuildConfig']"
	[global::Android.Runtime.Register ("blufi/melsarel/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : global::Java.Lang.Object {
		/// <summary>
		/// LibraryPackageName below holds the same string.
		/// </summary>
		[Obsolete ("deprecated")]
		[Register ("APPLICATION_ID")]
		public const string ApplicationId = "blufi.melsarel";

		[Register ("BUILD_TYPE")]
		public const string BuildType = "release";

		[Register ("DEBUG")]
		public const bool Debug = false;

		[Register ("FLAVOR")]
		public const string Flavor = "";

		[Register ("LIBRARY_PACKAGE_NAME")]
		public const string LibraryPackageName = "blufi.melsarel";

		/// <summary>
		/// VersionCode is the integer counterpart of the text VersionName; both are fixed when
		/// callers are built.
		/// </summary>
		[Register ("VERSION_CODE")]
		public const int VersionCode = 11;

		[Register ("VERSION_NAME")]
		public const string VersionName = "2.3.3";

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
		/// Wraps a Java object that already exists; no Java constructor runs.
		/// </summary>
		internal BuildConfig (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("blufi/melsarel/BuildConfig", typeof (BuildConfig));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='blufi.melsarel']/class[@name='BuildConfig']/constructor[@name='BuildConfig' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creating a Java object when the runtime has already attached one to this peer.
			if (Handle != IntPtr.Zero)
				return;

			try {

				// The no-argument constructor takes a null argument array; GetType() lets a
				// subclass get its own Java class.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

	}
}
