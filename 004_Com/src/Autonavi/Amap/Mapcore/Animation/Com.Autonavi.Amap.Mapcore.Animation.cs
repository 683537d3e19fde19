/*
 * Declares the managed peer for the Java GLAnimation class. One static peer-members object keyed
 * by its JNI name supplies the class handle, member lookup and threshold values.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Autonavi.Amap.Mapcore.Animation {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.autonavi.amap.mapcore.animation']/class[@name='GLAnimation']"
	[global::Android.Runtime.Register ("com/autonavi/amap/mapcore/animation/GLAnimation", DoNotGenerateAcw=true)]
	public partial class GLAnimation : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/autonavi/amap/mapcore/animation/GLAnimation", typeof (GLAnimation));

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
		/// Lets the runtime wrap an existing GLAnimation reference. The ownership mode decides
		/// whether that reference is taken over.
		/// </summary>
		protected GLAnimation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

}
