/*
 * Exposes the Java class Crossroad as a managed peer type. A static JniPeerMembers ties its JNI
 * name to the managed type, the overrides hand that object and its class handle to
 * Java.Lang.Object, and the protected constructor wraps a Java instance the runtime already holds.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Services.Road {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.road']/class[@name='Crossroad']"
	[global::Android.Runtime.Register ("com/amap/api/services/road/Crossroad", DoNotGenerateAcw=true)]
	public partial class Crossroad : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/road/Crossroad", typeof (Crossroad));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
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

		protected Crossroad (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

}
