/*
 * Declares the managed peer for the Java AVectorCrossAttr class. A static peer-members object,
 * keyed by its JNI name, backs the class handle, member lookup and the threshold pair.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Autonavi.AE.Gmap.Gloverlay {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.autonavi.ae.gmap.gloverlay']/class[@name='AVectorCrossAttr']"
	[global::Android.Runtime.Register ("com/autonavi/ae/gmap/gloverlay/AVectorCrossAttr", DoNotGenerateAcw=true)]
	public partial class AVectorCrossAttr : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/autonavi/ae/gmap/gloverlay/AVectorCrossAttr", typeof (AVectorCrossAttr));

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
		/// Protected, so only subclasses and the runtime's wrapping path can call it. It takes an
		/// existing Java handle plus its ownership mode.
		/// </summary>
		protected AVectorCrossAttr (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

}
