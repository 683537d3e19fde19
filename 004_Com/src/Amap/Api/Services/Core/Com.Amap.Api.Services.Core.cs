/*
 * Binds three core Java data classes, the point type, a subclass of it and the POI item, as
 * managed peers. Each class has its own static JniPeerMembers and a constructor that wraps an
 * existing Java object. LatLonSharePoint inherits LatLonPoint, yet it overrides every peer
 * property with its own members so that its instances resolve to the subclass's Java class and not
 * the parent's.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Services.Core {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.core']/class[@name='LatLonPoint']"
	[global::Android.Runtime.Register ("com/amap/api/services/core/LatLonPoint", DoNotGenerateAcw=true)]
	public partial class LatLonPoint : global::Java.Lang.Object {
		/// <summary>
		/// Members object for LatLonPoint; class_ref here is hidden, not overridden, by the one in
		/// LatLonSharePoint.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/core/LatLonPoint", typeof (LatLonPoint));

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

		protected LatLonPoint (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.core']/class[@name='LatLonSharePoint']"
	[global::Android.Runtime.Register ("com/amap/api/services/core/LatLonSharePoint", DoNotGenerateAcw=true)]
	public partial class LatLonSharePoint : global::Com.Amap.Api.Services.Core.LatLonPoint {
		/// <summary>
		/// The subclass keeps its own static members object; without it the inherited overrides
		/// would report LatLonPoint's Java class for LatLonSharePoint instances.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/core/LatLonSharePoint", typeof (LatLonSharePoint));

		/// <summary>
		/// 'new' hides the base static class_ref, since statics cannot be overridden; code that
		/// reads LatLonPoint.class_ref still gets the parent class handle.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Must name the subclass's own Java class so that calls which bypass managed overrides
		/// land on LatLonSharePoint's Java code.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Passes the handle on through LatLonPoint's constructor to Java.Lang.Object, which
		/// handles ownership according to transfer.
		/// </summary>
		protected LatLonSharePoint (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.core']/class[@name='PoiItem']"
	[global::Android.Runtime.Register ("com/amap/api/services/core/PoiItem", DoNotGenerateAcw=true)]
	public partial class PoiItem : global::Java.Lang.Object {
		/// <summary>
		/// Members object for PoiItem, which is unrelated to the point classes in the inheritance
		/// chain.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/core/PoiItem", typeof (PoiItem));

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

		protected PoiItem (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

}
