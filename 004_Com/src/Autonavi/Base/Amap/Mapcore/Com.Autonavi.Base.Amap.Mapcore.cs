/*
 * Binds the Java FPoint and MapConfig classes to managed peers. Each keeps a static peer-members
 * object keyed by its JNI class name. Its class handle, member lookup and threshold values all
 * come from that object. A protected constructor wraps Java references the runtime hands over.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Autonavi.Base.Amap.Mapcore {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.autonavi.base.amap.mapcore']/class[@name='FPoint']"
	[global::Android.Runtime.Register ("com/autonavi/base/amap/mapcore/FPoint", DoNotGenerateAcw=true)]
	public partial class FPoint : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/autonavi/base/amap/mapcore/FPoint", typeof (FPoint));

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
		/// Receives an existing FPoint reference. The ownership mode says whether the peer takes
		/// that reference over.
		/// </summary>
		protected FPoint (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.autonavi.base.amap.mapcore']/class[@name='MapConfig']"
	[global::Android.Runtime.Register ("com/autonavi/base/amap/mapcore/MapConfig", DoNotGenerateAcw=true)]
	public partial class MapConfig : global::Java.Lang.Object {
		/// <summary>
		/// Separate from FPoint's field, so MapConfig lookups go to its own Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/autonavi/base/amap/mapcore/MapConfig", typeof (MapConfig));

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

		protected MapConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

}
