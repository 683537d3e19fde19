/*
 * Binds the nearby-search Java classes as managed peers: the search class with its nested listener
 * interface and nested query class, the result class and the upload data class. Each class keeps
 * its own static JniPeerMembers keyed on its JNI name, and the nested ones use '$' in that name as
 * Java nested classes do. All constructors here wrap existing Java objects, with the transfer
 * value setting ownership. The listener interface declares no members in this part and names an
 * invoker type that wraps Java implementations of it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Services.Nearby {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.nearby']/class[@name='NearbySearch']"
	[global::Android.Runtime.Register ("com/amap/api/services/nearby/NearbySearch", DoNotGenerateAcw=true)]
	public partial class NearbySearch : global::Java.Lang.Object {
		/// <summary>
		/// Members object for the outer NearbySearch class; the nested NearbyQuery defines its own
		/// with the nested JNI name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/nearby/NearbySearch", typeof (NearbySearch));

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
		/// Wraps an existing Java NearbySearch; this part gives no way to create one from managed
		/// code.
		/// </summary>
		protected NearbySearch (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.services.nearby']/interface[@name='NearbySearch.NearbyListener']"
		[Register ("com/amap/api/services/nearby/NearbySearch$NearbyListener", "", "Com.Amap.Api.Services.Nearby.NearbySearch.INearbyListenerInvoker")]
		public partial interface INearbyListener : IJavaObject, IJavaPeerable {
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.nearby']/class[@name='NearbySearch.NearbyQuery']"
		[global::Android.Runtime.Register ("com/amap/api/services/nearby/NearbySearch$NearbyQuery", DoNotGenerateAcw=true)]
		public partial class NearbyQuery : global::Java.Lang.Object {
			/// <summary>
			/// Its own members object shadows the outer class's _members inside this nested type,
			/// so every property here resolves to NearbySearch$NearbyQuery.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/nearby/NearbySearch$NearbyQuery", typeof (NearbyQuery));

			internal static IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Uses the nested class's handle; if it read the outer _members, calls would route to
			/// NearbySearch instead.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java NearbyQuery; ownership of javaReference follows transfer.
			/// </summary>
			protected NearbyQuery (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.nearby']/class[@name='NearbySearchResult']"
	[global::Android.Runtime.Register ("com/amap/api/services/nearby/NearbySearchResult", DoNotGenerateAcw=true)]
	public partial class NearbySearchResult : global::Java.Lang.Object {
		/// <summary>
		/// Members object for NearbySearchResult, a top-level Java class and not nested in
		/// NearbySearch.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/nearby/NearbySearchResult", typeof (NearbySearchResult));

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
		/// Wraps a result object passed from Java; the base constructor takes over the handle
		/// according to transfer.
		/// </summary>
		protected NearbySearchResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.nearby']/class[@name='UploadInfo']"
	[global::Android.Runtime.Register ("com/amap/api/services/nearby/UploadInfo", DoNotGenerateAcw=true)]
	public partial class UploadInfo : global::Java.Lang.Object {
		/// <summary>
		/// Members object for UploadInfo; as with the other classes here, no Java methods are bound
		/// in this part.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/nearby/UploadInfo", typeof (UploadInfo));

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
		/// Wraps an existing Java UploadInfo so that it can be passed back to Java APIs as the same
		/// object.
		/// </summary>
		protected UploadInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

}
