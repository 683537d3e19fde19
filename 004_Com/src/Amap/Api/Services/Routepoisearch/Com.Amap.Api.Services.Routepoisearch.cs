/*
 * Binds three Java classes, RoutePOISearch, RoutePOISearchQuery and RoutePOISearchResult, to
 * managed peer types, along with a listener interface nested in RoutePOISearch. This lets C# hold
 * and pass those Java objects. Each class keeps one static JniPeerMembers built from its JNI class
 * name. The class handle, the JniPeerMembers override and the threshold pair all read from that
 * one object, so member lookup and dispatch run against that one Java class. The protected handle
 * constructor is how the runtime wraps a Java object it already has. DoNotGenerateAcw tells the
 * build not to generate a Java wrapper class for these types.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Services.Routepoisearch {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.routepoisearch']/class[@name='RoutePOISearch']"
	[global::Android.Runtime.Register ("com/amap/api/services/routepoisearch/RoutePOISearch", DoNotGenerateAcw=true)]
	public partial class RoutePOISearch : global::Java.Lang.Object {
		/// <summary>
		/// Static, so every RoutePOISearch peer shares one lookup table. The JNI name uses slashes,
		/// not dots, as JNI class names require.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/routepoisearch/RoutePOISearch", typeof (RoutePOISearch));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime compares an instance's type with ThresholdType. For an instance of exactly
		/// this type, bound Java methods are called virtually. For a managed subclass they are
		/// called non-virtually on this class, so a C# override that calls base does not loop back
		/// into itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference. With JniHandleOwnership.TransferLocalRef, for example,
		/// the peer takes over the local reference passed in and releases it, so the caller must
		/// not delete it as well.
		/// </summary>
		protected RoutePOISearch (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.services.routepoisearch']/interface[@name='RoutePOISearch.OnRoutePOISearchListener']"
		[Register ("com/amap/api/services/routepoisearch/RoutePOISearch$OnRoutePOISearchListener", "", "Com.Amap.Api.Services.Routepoisearch.RoutePOISearch.IOnRoutePOISearchListenerInvoker")]
		public partial interface IOnRoutePOISearchListener : IJavaObject, IJavaPeerable {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.routepoisearch']/class[@name='RoutePOISearchQuery']"
	[global::Android.Runtime.Register ("com/amap/api/services/routepoisearch/RoutePOISearchQuery", DoNotGenerateAcw=true)]
	public partial class RoutePOISearchQuery : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/routepoisearch/RoutePOISearchQuery", typeof (RoutePOISearchQuery));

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

		protected RoutePOISearchQuery (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.routepoisearch']/class[@name='RoutePOISearchResult']"
	[global::Android.Runtime.Register ("com/amap/api/services/routepoisearch/RoutePOISearchResult", DoNotGenerateAcw=true)]
	public partial class RoutePOISearchResult : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/routepoisearch/RoutePOISearchResult", typeof (RoutePOISearchResult));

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

		protected RoutePOISearchResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

}
