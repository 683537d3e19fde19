/*
 * Binds the geocoding Java classes as managed peers: the query and result classes for forward and
 * reverse lookups, the search class with its nested listener interface, and the smaller address,
 * road, area and street-number items. Every class holds one static JniPeerMembers keyed on its JNI
 * name, and its class_ref, JniPeerMembers, ThresholdClass and ThresholdType all read from it. Each
 * constructor wraps a Java object that already exists, with the transfer value deciding ownership
 * of the handle. No Java methods are callable through this part; it gives only identity and
 * wrapping.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Services.Geocoder {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.geocoder']/class[@name='AoiItem']"
	[global::Android.Runtime.Register ("com/amap/api/services/geocoder/AoiItem", DoNotGenerateAcw=true)]
	public partial class AoiItem : global::Java.Lang.Object {
		/// <summary>
		/// Members object for AoiItem. If the name string is wrong, the failure appears when the
		/// peer type is first resolved, not at build time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/geocoder/AoiItem", typeof (AoiItem));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Overrides the base property so that JNI lookups for this peer use AoiItem's members and
		/// not Java.Lang.Object's.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected AoiItem (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.geocoder']/class[@name='BusinessArea']"
	[global::Android.Runtime.Register ("com/amap/api/services/geocoder/BusinessArea", DoNotGenerateAcw=true)]
	public partial class BusinessArea : global::Java.Lang.Object {
		/// <summary>
		/// Members object for BusinessArea, created once per type and shared by all instances.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/geocoder/BusinessArea", typeof (BusinessArea));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Same handle as class_ref, returned here so that the base class can pick BusinessArea's
		/// Java implementation when needed.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected BusinessArea (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.geocoder']/class[@name='GeocodeAddress']"
	[global::Android.Runtime.Register ("com/amap/api/services/geocoder/GeocodeAddress", DoNotGenerateAcw=true)]
	public partial class GeocodeAddress : global::Java.Lang.Object {
		/// <summary>
		/// Members object for GeocodeAddress; the managed type passed alongside the name is what
		/// ThresholdType returns.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/geocoder/GeocodeAddress", typeof (GeocodeAddress));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns the managed type given to _members, which is GeocodeAddress itself; the base
		/// class compares an instance's runtime type with it to tell a managed subclass apart.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected GeocodeAddress (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.geocoder']/class[@name='GeocodeQuery']"
	[global::Android.Runtime.Register ("com/amap/api/services/geocoder/GeocodeQuery", DoNotGenerateAcw=true)]
	public partial class GeocodeQuery : global::Java.Lang.Object {
		/// <summary>
		/// Members object for GeocodeQuery, the input side of forward lookups; it has no callable
		/// methods in this part.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/geocoder/GeocodeQuery", typeof (GeocodeQuery));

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
		/// Wraps a GeocodeQuery that Java already holds; with the ownership value the base
		/// constructor either keeps or releases the incoming reference.
		/// </summary>
		protected GeocodeQuery (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.geocoder']/class[@name='GeocodeResult']"
	[global::Android.Runtime.Register ("com/amap/api/services/geocoder/GeocodeResult", DoNotGenerateAcw=true)]
	public partial class GeocodeResult : global::Java.Lang.Object {
		/// <summary>
		/// Members object for GeocodeResult; like every class here it inherits Java.Lang.Object
		/// directly rather than sharing a base peer.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/geocoder/GeocodeResult", typeof (GeocodeResult));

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

		protected GeocodeResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.geocoder']/class[@name='GeocodeSearch']"
	[global::Android.Runtime.Register ("com/amap/api/services/geocoder/GeocodeSearch", DoNotGenerateAcw=true)]
	public partial class GeocodeSearch : global::Java.Lang.Object {
		/// <summary>
		/// Members object for the outer GeocodeSearch class; the nested listener interface below is
		/// registered under its own '$' JNI name and does not use it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/geocoder/GeocodeSearch", typeof (GeocodeSearch));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Resolved from _members and therefore the same handle as class_ref; both stay valid for
		/// as long as the peer type is loaded.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing GeocodeSearch; this part declares no constructor that creates a new
		/// Java search object.
		/// </summary>
		protected GeocodeSearch (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.services.geocoder']/interface[@name='GeocodeSearch.OnGeocodeSearchListener']"
		[Register ("com/amap/api/services/geocoder/GeocodeSearch$OnGeocodeSearchListener", "", "Com.Amap.Api.Services.Geocoder.GeocodeSearch.IOnGeocodeSearchListenerInvoker")]
		public partial interface IOnGeocodeSearchListener : IJavaObject, IJavaPeerable {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.geocoder']/class[@name='RegeocodeQuery']"
	[global::Android.Runtime.Register ("com/amap/api/services/geocoder/RegeocodeQuery", DoNotGenerateAcw=true)]
	public partial class RegeocodeQuery : global::Java.Lang.Object {
		/// <summary>
		/// Members object for RegeocodeQuery, the input side of reverse lookups, kept apart from
		/// GeocodeQuery's even though the two have the same shape.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/geocoder/RegeocodeQuery", typeof (RegeocodeQuery));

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
		/// Takes a raw JNI handle; passing IntPtr.Zero gives a peer that has no Java object behind
		/// it.
		/// </summary>
		protected RegeocodeQuery (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.geocoder']/class[@name='RegeocodeResult']"
	[global::Android.Runtime.Register ("com/amap/api/services/geocoder/RegeocodeResult", DoNotGenerateAcw=true)]
	public partial class RegeocodeResult : global::Java.Lang.Object {
		/// <summary>
		/// Members object for RegeocodeResult; the class is a wrapper with no accessors in this
		/// part.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/geocoder/RegeocodeResult", typeof (RegeocodeResult));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Lets Java.Lang.Object route non-overridden calls to RegeocodeResult's Java class rather
		/// than to a parent.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected RegeocodeResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.geocoder']/class[@name='RegeocodeRoad']"
	[global::Android.Runtime.Register ("com/amap/api/services/geocoder/RegeocodeRoad", DoNotGenerateAcw=true)]
	public partial class RegeocodeRoad : global::Java.Lang.Object {
		/// <summary>
		/// Members object for RegeocodeRoad; the class is registered with DoNotGenerateAcw, so the
		/// Java class is expected to exist already and no Java wrapper is emitted for it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/geocoder/RegeocodeRoad", typeof (RegeocodeRoad));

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
		/// Wraps an existing Java road object; ownership follows the transfer value.
		/// </summary>
		protected RegeocodeRoad (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.geocoder']/class[@name='StreetNumber']"
	[global::Android.Runtime.Register ("com/amap/api/services/geocoder/StreetNumber", DoNotGenerateAcw=true)]
	public partial class StreetNumber : global::Java.Lang.Object {
		/// <summary>
		/// Members object for StreetNumber, the last peer in the geocoder namespace.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/geocoder/StreetNumber", typeof (StreetNumber));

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
		/// Lets a Java StreetNumber handed to managed code be wrapped in this managed type.
		/// </summary>
		protected StreetNumber (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

}
