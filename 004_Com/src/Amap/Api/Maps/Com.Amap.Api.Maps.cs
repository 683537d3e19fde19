/*
 * Binds com/amap/api/maps/AMapOptions and two listener interfaces. The '$' in
 * LocationSource$OnLocationChangedListener is JNI's spelling of a Java nested type, and the
 * managed name joins the two parts. Each interface's Register attribute names an invoker type that
 * the runtime uses to present a Java object as that interface.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Maps {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps']/class[@name='AMapOptions']"
	[global::Android.Runtime.Register ("com/amap/api/maps/AMapOptions", DoNotGenerateAcw=true)]
	public partial class AMapOptions : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/AMapOptions", typeof (AMapOptions));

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
		/// Protected, so an AMapOptions peer comes from the runtime wrapping a Java object or from
		/// a subclass; with DoNotGenerateAcw set, no Java wrapper class is produced for this type.
		/// </summary>
		protected AMapOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.maps']/interface[@name='LocationSource']"
	[Register ("com/amap/api/maps/LocationSource", "", "Com.Amap.Api.Maps.ILocationSourceInvoker")]
	public partial interface ILocationSource : IJavaObject, IJavaPeerable {
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.maps']/interface[@name='LocationSource.OnLocationChangedListener']"
	[Register ("com/amap/api/maps/LocationSource$OnLocationChangedListener", "", "Com.Amap.Api.Maps.ILocationSourceOnLocationChangedListenerInvoker")]
	public partial interface ILocationSourceOnLocationChangedListener : IJavaObject, IJavaPeerable {
	}

}
