/*
 * Binds the Java NetworkState class, and the change-listener interface nested in it, to managed
 * types. The class gets the usual peer plumbing: static members keyed by JNI name, the class
 * handle, thresholds and a handle constructor. The interface's registration names an invoker type
 * for wrapping Java objects that implement it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Autonavi.Base.Amap.Mapcore.Maploader {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.autonavi.base.amap.mapcore.maploader']/class[@name='NetworkState']"
	[global::Android.Runtime.Register ("com/autonavi/base/amap/mapcore/maploader/NetworkState", DoNotGenerateAcw=true)]
	public partial class NetworkState : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/autonavi/base/amap/mapcore/maploader/NetworkState", typeof (NetworkState));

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
		/// Wraps an existing NetworkState reference under the given ownership mode.
		/// </summary>
		protected NetworkState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.base.amap.mapcore.maploader']/interface[@name='NetworkState.NetworkChangeListener']"
		[Register ("com/autonavi/base/amap/mapcore/maploader/NetworkState$NetworkChangeListener", "", "Com.Autonavi.Base.Amap.Mapcore.Maploader.NetworkState.INetworkChangeListenerInvoker")]
		public partial interface INetworkChangeListener : IJavaObject, IJavaPeerable {
		}
	}

}
