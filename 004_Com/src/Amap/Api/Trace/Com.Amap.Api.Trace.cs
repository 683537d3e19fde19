/*
 * Maps the Java TraceLocation class to a managed peer with only the JNI plumbing: its class
 * handle, the shared peer members, and the threshold values used to choose between virtual and
 * non-virtual calls.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Trace {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.trace']/class[@name='TraceLocation']"
	[global::Android.Runtime.Register ("com/amap/api/trace/TraceLocation", DoNotGenerateAcw=true)]
	public partial class TraceLocation : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/trace/TraceLocation", typeof (TraceLocation));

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
		/// Used when a TraceLocation arrives from Java. The ownership argument tells the base class
		/// whether to take over the incoming reference or leave it to the caller.
		/// </summary>
		protected TraceLocation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

}
