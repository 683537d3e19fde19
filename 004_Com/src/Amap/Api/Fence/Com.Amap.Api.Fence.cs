/*
 * Binds the Java class com/amap/api/fence/GeoFence and the listener interface GeoFenceListener to
 * managed types, so Java objects of those kinds can be held and passed through JNI; the class
 * itself carries only its JNI lookup plumbing and a wrapping constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Fence {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.fence']/class[@name='GeoFence']"
	[global::Android.Runtime.Register ("com/amap/api/fence/GeoFence", DoNotGenerateAcw=true)]
	public partial class GeoFence : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/fence/GeoFence", typeof (GeoFence));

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

		/// <summary>
		/// Wraps an existing Java reference rather than creating one; transfer says whether this
		/// peer takes over a local or global reference or leaves it with the caller.
		/// </summary>
		protected GeoFence (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.fence']/interface[@name='GeoFenceListener']"
	[Register ("com/amap/api/fence/GeoFenceListener", "", "Com.Amap.Api.Fence.IGeoFenceListenerInvoker")]
	public partial interface IGeoFenceListener : IJavaObject, IJavaPeerable {
	}

}
