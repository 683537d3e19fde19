/*
 * Provides managed peers for four Java classes of the map core package: AbstractNativeInstance,
 * IPoint, Inner_3dMap_location and Inner_3dMap_locationOption. The four peers do not depend on
 * each other. Each keeps its own static peer-members object built from its JNI class name, and
 * every other member reads from it. class_ref and ThresholdClass give the same JNI class handle,
 * ThresholdType gives the managed type, and JniPeerMembers returns the object itself. The
 * protected constructor takes an existing Java reference plus an ownership value and hands both to
 * Java.Lang.Object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Autonavi.Amap.Mapcore {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractNativeInstance']"
	[global::Android.Runtime.Register ("com/autonavi/amap/mapcore/AbstractNativeInstance", DoNotGenerateAcw=true)]
	public partial class AbstractNativeInstance : global::Java.Lang.Object {
		/// <summary>
		/// Each class here holds a separate copy of this field. Sharing one across classes would
		/// make lookups run against the wrong Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/autonavi/amap/mapcore/AbstractNativeInstance", typeof (AbstractNativeInstance));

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

		protected AbstractNativeInstance (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='IPoint']"
	[global::Android.Runtime.Register ("com/autonavi/amap/mapcore/IPoint", DoNotGenerateAcw=true)]
	public partial class IPoint : global::Java.Lang.Object {
		/// <summary>
		/// IPoint is a class in Java despite the leading I. It therefore binds as a
		/// Java.Lang.Object subclass registered by class path, not as an interface with an invoker.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/autonavi/amap/mapcore/IPoint", typeof (IPoint));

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

		protected IPoint (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='Inner_3dMap_location']"
	[global::Android.Runtime.Register ("com/autonavi/amap/mapcore/Inner_3dMap_location", DoNotGenerateAcw=true)]
	public partial class Inner_3dMap_location : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/autonavi/amap/mapcore/Inner_3dMap_location", typeof (Inner_3dMap_location));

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
		/// Called with the reference and an ownership mode, such as TransferLocalRef (take over and
		/// release a local reference) or DoNotTransfer (leave the caller's reference alone).
		/// </summary>
		protected Inner_3dMap_location (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='Inner_3dMap_locationOption']"
	[global::Android.Runtime.Register ("com/autonavi/amap/mapcore/Inner_3dMap_locationOption", DoNotGenerateAcw=true)]
	public partial class Inner_3dMap_locationOption : global::Java.Lang.Object {
		/// <summary>
		/// The JNI name keeps the underscores of the Java class name exactly. Any difference breaks
		/// the class lookup.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/autonavi/amap/mapcore/Inner_3dMap_locationOption", typeof (Inner_3dMap_locationOption));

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

		protected Inner_3dMap_locationOption (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

}
