/*
 * Binds twenty classes from com/amap/api/maps/model, from camera and coordinate types to overlay
 * options and tiles, each deriving directly from Java.Lang.Object. Every class repeats one
 * pattern: a static JniPeerMembers built from its JNI name, a class_ref handle read from it,
 * overrides that hand that same object and type to Java.Interop, and a protected constructor that
 * wraps an existing Java reference. Only CrossOverlay adds anything, a nested interface for the
 * Java inner type CrossOverlay$GenerateCrossImageListener.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Maps.Model {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='AMapCameraInfo']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/AMapCameraInfo", DoNotGenerateAcw=true)]
	public partial class AMapCameraInfo : global::Java.Lang.Object {
		/// <summary>
		/// Created once, when AMapCameraInfo is first touched, and shared by every instance; its
		/// JNI name string and typeof argument must name matching classes, or the class lookup
		/// cannot resolve.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/AMapCameraInfo", typeof (AMapCameraInfo));

		/// <summary>
		/// Hands code in this assembly the raw JNI class handle; the handle is owned by
		/// _members.JniPeerType, so holders should use it without deleting it.
		/// </summary>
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

		protected AMapCameraInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BaseOptions']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/BaseOptions", DoNotGenerateAcw=true)]
	public partial class BaseOptions : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/BaseOptions", typeof (BaseOptions));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returning this class's own static _members makes Java.Interop resolve members against
		/// com/amap/api/maps/model/BaseOptions instead of the Java.Lang.Object base.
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

		/// <summary>
		/// With DoNotTransfer the caller keeps its reference; with TransferLocalRef or
		/// TransferGlobalRef this peer takes it over and becomes responsible for releasing it.
		/// </summary>
		protected BaseOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BaseHoleOptions']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/BaseHoleOptions", DoNotGenerateAcw=true)]
	public partial class BaseHoleOptions : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/BaseHoleOptions", typeof (BaseHoleOptions));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the class handle, not an instance handle, so the value is identical for every
		/// BaseHoleOptions object and marks the Java side of this binding level.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Comes from the typeof(BaseHoleOptions) given to XAPeerMembers, so a managed subclass
		/// that does not override this still reports BaseHoleOptions.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected BaseHoleOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BaseOverlay']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/BaseOverlay", DoNotGenerateAcw=true)]
	public partial class BaseOverlay : global::Java.Lang.Object {
		/// <summary>
		/// Each class in this namespace keeps its own static _members despite the shared name, so
		/// BaseOverlay's lookups use only the com/amap/api/maps/model/BaseOverlay JNI type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/BaseOverlay", typeof (BaseOverlay));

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
		/// The base Java.Lang.Object constructor attaches the reference; this body stays empty
		/// because the class keeps no state of its own.
		/// </summary>
		protected BaseOverlay (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BitmapDescriptor']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/BitmapDescriptor", DoNotGenerateAcw=true)]
	public partial class BitmapDescriptor : global::Java.Lang.Object {
		/// <summary>
		/// The string uses JNI form, with slashes between package parts rather than dots; written
		/// with dots it would not match the Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/BitmapDescriptor", typeof (BitmapDescriptor));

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
		/// Because it is protected, outside code cannot build a BitmapDescriptor from a raw handle
		/// directly; instances come from the runtime wrapping a Java object or from a subclass.
		/// </summary>
		protected BitmapDescriptor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BuildingOverlayOptions']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/BuildingOverlayOptions", DoNotGenerateAcw=true)]
	public partial class BuildingOverlayOptions : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/BuildingOverlayOptions", typeof (BuildingOverlayOptions));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Overriding JniPeerMembers is what ties instance operations to BuildingOverlayOptions;
		/// without it they would use the lookup of the Java.Lang.Object base type.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reads the same handle as class_ref; the two differ only in access, class_ref being
		/// internal and static, this property protected and reached through an instance.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected BuildingOverlayOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='CameraPosition']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/CameraPosition", DoNotGenerateAcw=true)]
	public partial class CameraPosition : global::Java.Lang.Object {
		/// <summary>
		/// XAPeerMembers pairs the JNI type name with the managed type, letting the runtime map a
		/// Java CameraPosition to this class and back.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/CameraPosition", typeof (CameraPosition));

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
		/// Takes an existing Java reference rather than creating a Java object; the IntPtr must be
		/// a valid JNI reference of the kind transfer describes.
		/// </summary>
		protected CameraPosition (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='CircleOptions']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/CircleOptions", DoNotGenerateAcw=true)]
	public partial class CircleOptions : global::Java.Lang.Object {
		/// <summary>
		/// Only the JNI path string and the typeof argument set this field apart from its siblings;
		/// renaming the managed class means updating the typeof argument, and a Java rename means
		/// updating the string.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/CircleOptions", typeof (CircleOptions));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType must describe the same class; here both derive from
		/// _members, so they stay consistent as long as that one initializer is correct.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected CircleOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='CrossOverlay']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/CrossOverlay", DoNotGenerateAcw=true)]
	public partial class CrossOverlay : global::Java.Lang.Object {
		/// <summary>
		/// CrossOverlay is the only class in this namespace that nests a type; the nested interface
		/// has its own registration and does not use this _members.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/CrossOverlay", typeof (CrossOverlay));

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
		/// The nested IGenerateCrossImageListener below mirrors the Java inner interface
		/// CrossOverlay$GenerateCrossImageListener, and its Register attribute names its own
		/// invoker type.
		/// </summary>
		protected CrossOverlay (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.maps.model']/interface[@name='CrossOverlay.GenerateCrossImageListener']"
		[Register ("com/amap/api/maps/model/CrossOverlay$GenerateCrossImageListener", "", "Com.Amap.Api.Maps.Model.CrossOverlay.IGenerateCrossImageListenerInvoker")]
		public partial interface IGenerateCrossImageListener : IJavaObject, IJavaPeerable {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='HeatMapItem']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/HeatMapItem", DoNotGenerateAcw=true)]
	public partial class HeatMapItem : global::Java.Lang.Object {
		/// <summary>
		/// Set by the static field initializer before the field is first read, so class_ref and the
		/// overrides never see it null.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/HeatMapItem", typeof (HeatMapItem));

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
		/// Returns HeatMapItem's managed type, the counterpart of ThresholdClass's Java handle for
		/// this same binding level.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected HeatMapItem (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='HeatMapLayerOptions']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/HeatMapLayerOptions", DoNotGenerateAcw=true)]
	public partial class HeatMapLayerOptions : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/HeatMapLayerOptions", typeof (HeatMapLayerOptions));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The same JniPeerMembers object is returned for every instance, so lookups made through
		/// it are shared across all HeatMapLayerOptions wrappers.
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

		/// <summary>
		/// The managed wrapper is created on the managed side only; calling it does not invoke any
		/// Java HeatMapLayerOptions constructor.
		/// </summary>
		protected HeatMapLayerOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='LatLng']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/LatLng", DoNotGenerateAcw=true)]
	public partial class LatLng : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/LatLng", typeof (LatLng));

		/// <summary>
		/// Internal rather than public, so only this assembly gets the raw handle; outside code
		/// reaches the class through the managed LatLng type.
		/// </summary>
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
		/// transfer decides reference ownership: passing TransferLocalRef for a local reference
		/// lets this peer take it over, so the caller must not delete it afterwards.
		/// </summary>
		protected LatLng (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='LatLngBounds']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/LatLngBounds", DoNotGenerateAcw=true)]
	public partial class LatLngBounds : global::Java.Lang.Object {
		/// <summary>
		/// Kept separate from LatLng's field even though both classes share a package: each Java
		/// class gets its own JniPeerMembers and JNI type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/LatLngBounds", typeof (LatLngBounds));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// A class-level handle: it identifies com/amap/api/maps/model/LatLngBounds itself, so it
		/// does not change with the instance that asks for it.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected LatLngBounds (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='MarkerOptions']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/MarkerOptions", DoNotGenerateAcw=true)]
	public partial class MarkerOptions : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/MarkerOptions", typeof (MarkerOptions));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Java.Interop reads this property when an instance needs member lookup, so returning the
		/// class's static _members keeps all MarkerOptions instances on one JNI type.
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

		/// <summary>
		/// This protected constructor is the only one in the class, so a MarkerOptions peer is made
		/// by the runtime or by a subclass, and always from an existing reference.
		/// </summary>
		protected MarkerOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='MultiPointItem']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/MultiPointItem", DoNotGenerateAcw=true)]
	public partial class MultiPointItem : global::Java.Lang.Object {
		/// <summary>
		/// Readonly, so the pairing of MultiPointItem with its JNI name cannot be replaced after
		/// type initialization.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/MultiPointItem", typeof (MultiPointItem));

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
		/// Reports MultiPointItem even for a subclass that inherits this override, because it reads
		/// this class's static _members, not the instance's runtime type.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected MultiPointItem (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='PolygonOptions']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/PolygonOptions", DoNotGenerateAcw=true)]
	public partial class PolygonOptions : global::Java.Lang.Object {
		/// <summary>
		/// Points at com/amap/api/maps/model/PolygonOptions; class_ref, JniPeerMembers,
		/// ThresholdClass and ThresholdType below all read from this one field.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/PolygonOptions", typeof (PolygonOptions));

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
		/// Passes javaReference and transfer straight to Java.Lang.Object, which handles ownership;
		/// this class adds nothing on construction.
		/// </summary>
		protected PolygonOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='PolylineOptions']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/PolylineOptions", DoNotGenerateAcw=true)]
	public partial class PolylineOptions : global::Java.Lang.Object {
		/// <summary>
		/// Same shape as PolygonOptions but a separate static field, so the two option classes
		/// never share JNI type data even though their Java names differ by one word.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/PolylineOptions", typeof (PolylineOptions));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Protected and reached through an instance, yet it returns the class handle from
		/// _members, so it equals class_ref for every PolylineOptions.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected PolylineOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='Tile']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/Tile", DoNotGenerateAcw=true)]
	public partial class Tile : global::Java.Lang.Object {
		/// <summary>
		/// The JNI name com/amap/api/maps/model/Tile must stay in step with the Register attribute
		/// above, which carries the same string.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/Tile", typeof (Tile));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the Tile class handle, identical across all Tile instances.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected Tile (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='TileProjection']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/TileProjection", DoNotGenerateAcw=true)]
	public partial class TileProjection : global::Java.Lang.Object {
		/// <summary>
		/// TileProjection gets its own entry even though its name extends Tile's; the two are
		/// unrelated here, both deriving directly from Java.Lang.Object.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/TileProjection", typeof (TileProjection));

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

		protected TileProjection (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='VisibleRegion']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/VisibleRegion", DoNotGenerateAcw=true)]
	public partial class VisibleRegion : global::Java.Lang.Object {
		/// <summary>
		/// Names com/amap/api/maps/model/VisibleRegion for JNI and feeds every member below it,
		/// including both threshold overrides.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/VisibleRegion", typeof (VisibleRegion));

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
		/// Like every class in this file, VisibleRegion is built from an existing Java reference;
		/// transfer decides whether that reference now belongs to this peer.
		/// </summary>
		protected VisibleRegion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

}
