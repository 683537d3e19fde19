/*
 * Gives managed names to the Java class com/amap/api/location/AMapLocation and the interface
 * AMapLocationListener; the Register attributes carry the JNI names the runtime matches when
 * instances move between Java and managed code.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Location {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.location']/class[@name='AMapLocation']"
	[global::Android.Runtime.Register ("com/amap/api/location/AMapLocation", DoNotGenerateAcw=true)]
	public partial class AMapLocation : global::Java.Lang.Object {
		/// <summary>
		/// Built once from the JNI class name and typeof(AMapLocation), and every other member of
		/// the class reads from it, so the name string must match the Java class exactly or the
		/// class lookup cannot resolve.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/location/AMapLocation", typeof (AMapLocation));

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

		protected AMapLocation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.location']/interface[@name='AMapLocationListener']"
	[Register ("com/amap/api/location/AMapLocationListener", "", "Com.Amap.Api.Location.IAMapLocationListenerInvoker")]
	public partial interface IAMapLocationListener : IJavaObject, IJavaPeerable {
	}

}
