/*
 * Exposes the Java classes PoiResult and PoiSearch, and the Query and SearchBound classes nested
 * in PoiSearch, as managed peer types, along with a listener interface nested in PoiSearch that
 * declares no members. Each class keeps one static JniPeerMembers built from its JNI class name
 * and its managed type. Every member of the class reads from that single object. Instances come
 * only from wrapping a Java object the runtime already holds, through the protected handle
 * constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Services.Poisearch {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.poisearch']/class[@name='PoiResult']"
	[global::Android.Runtime.Register ("com/amap/api/services/poisearch/PoiResult", DoNotGenerateAcw=true)]
	public partial class PoiResult : global::Java.Lang.Object {
		/// <summary>
		/// Pairs the JNI name, which uses slashes, with typeof(PoiResult). Because the field is
		/// static and readonly, one instance is shared by every PoiResult object.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/poisearch/PoiResult", typeof (PoiResult));

		/// <summary>
		/// Handle of the Java class object for PoiResult, read from the peer type that _members
		/// holds. It is internal, so only code in this assembly can reach it.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands Java.Interop the shared member table that it uses to look up this class's Java
		/// methods and fields.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell Java.Lang.Object where this class sits in a
		/// hierarchy. It uses them to choose between a virtual JNI call and a nonvirtual call
		/// against this Java class when the runtime type is a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object. The transfer value says whether this peer takes over the
		/// passed JNI reference or makes its own. The constructor is protected, so it is reached by
		/// subclasses and by the runtime's reflection when a Java PoiResult crosses into managed
		/// code.
		/// </summary>
		protected PoiResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.poisearch']/class[@name='PoiSearch']"
	[global::Android.Runtime.Register ("com/amap/api/services/poisearch/PoiSearch", DoNotGenerateAcw=true)]
	public partial class PoiSearch : global::Java.Lang.Object {
		/// <summary>
		/// Same pattern as PoiResult: one JniPeerMembers shared by all instances, here for the Java
		/// class PoiSearch.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/poisearch/PoiSearch", typeof (PoiSearch));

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

		protected PoiSearch (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.services.poisearch']/interface[@name='PoiSearch.OnPoiSearchListener']"
		[Register ("com/amap/api/services/poisearch/PoiSearch$OnPoiSearchListener", "", "Com.Amap.Api.Services.Poisearch.PoiSearch.IOnPoiSearchListenerInvoker")]
		public partial interface IOnPoiSearchListener : IJavaObject, IJavaPeerable {
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.poisearch']/class[@name='PoiSearch.Query']"
		[global::Android.Runtime.Register ("com/amap/api/services/poisearch/PoiSearch$Query", DoNotGenerateAcw=true)]
		public partial class Query : global::Java.Lang.Object {
			/// <summary>
			/// The $ in the JNI name is how Java names Query nested inside PoiSearch. With a slash
			/// or a dot in its place, the name would not point to this nested class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/poisearch/PoiSearch$Query", typeof (Query));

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

			protected Query (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.poisearch']/class[@name='PoiSearch.SearchBound']"
		[global::Android.Runtime.Register ("com/amap/api/services/poisearch/PoiSearch$SearchBound", DoNotGenerateAcw=true)]
		public partial class SearchBound : global::Java.Lang.Object {
			/// <summary>
			/// Same pattern again for SearchBound, also nested in PoiSearch and therefore named
			/// with $.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/poisearch/PoiSearch$SearchBound", typeof (SearchBound));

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

			protected SearchBound (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}
	}

}
