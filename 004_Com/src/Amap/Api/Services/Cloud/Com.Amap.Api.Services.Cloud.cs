/*
 * Binds the cloud-search Java class, its nested Query class and its nested listener interface as
 * managed peers. Each class holds a static JniPeerMembers keyed on its JNI name and a constructor
 * that wraps an existing Java object. The listener interface declares no members in this part and
 * names an invoker type for wrapping Java objects that implement it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Services.Cloud {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.cloud']/class[@name='CloudSearch']"
	[global::Android.Runtime.Register ("com/amap/api/services/cloud/CloudSearch", DoNotGenerateAcw=true)]
	public partial class CloudSearch : global::Java.Lang.Object {
		/// <summary>
		/// Members object for the outer CloudSearch class; the nested Query below keeps its own, so
		/// neither peer resolves to the other's Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/cloud/CloudSearch", typeof (CloudSearch));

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

		protected CloudSearch (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.cloud']/class[@name='CloudSearch.Query']"
		[global::Android.Runtime.Register ("com/amap/api/services/cloud/CloudSearch$Query", DoNotGenerateAcw=true)]
		public partial class Query : global::Java.Lang.Object {
			/// <summary>
			/// The JNI name uses '$' because Query is a nested Java class; a '.' there would name a
			/// class that does not exist.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/cloud/CloudSearch$Query", typeof (Query));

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
			/// Wraps an existing Java Query; the transfer value decides whether the base
			/// constructor takes over javaReference.
			/// </summary>
			protected Query (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.services.cloud']/interface[@name='CloudSearch.OnCloudSearchListener']"
		[Register ("com/amap/api/services/cloud/CloudSearch$OnCloudSearchListener", "", "Com.Amap.Api.Services.Cloud.CloudSearch.IOnCloudSearchListenerInvoker")]
		public partial interface IOnCloudSearchListener : IJavaObject, IJavaPeerable {
		}
	}

}
