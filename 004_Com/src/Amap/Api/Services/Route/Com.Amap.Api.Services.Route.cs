/*
 * Exposes route-search Java classes to managed code and turns Java listener callbacks into .NET
 * events. The result and query classes are plain peers, each with one shared JniPeerMembers and a
 * protected constructor that wraps an existing Java object. For each of the three listener
 * interfaces, a registered Java class backs an implementor object. When Java calls the
 * implementor's interface method, it reads the matching delegate field once; if the field is set,
 * it raises that delegate with the sender given at construction and a new EventArgs holding the
 * two callback values. RouteSearch itself holds static delegate slots and per-instance weak
 * references to listener implementors.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Services.Route {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.route']/class[@name='BusRouteResult']"
	[global::Android.Runtime.Register ("com/amap/api/services/route/BusRouteResult", DoNotGenerateAcw=true)]
	public partial class BusRouteResult : global::Java.Lang.Object {
		/// <summary>
		/// One JniPeerMembers per result class, keyed by its JNI name. Each of the six result
		/// classes here appears as p0 in exactly one listener callback below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/route/BusRouteResult", typeof (BusRouteResult));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType let Java.Lang.Object tell a call on a plain
		/// BusRouteResult, which can use a virtual JNI call, from a call on a managed subclass,
		/// which must call this class's Java method nonvirtually.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Receives a raw JNI handle. With TransferLocalRef or TransferGlobalRef the peer takes
		/// over that reference and later releases it; with DoNotTransfer it makes its own reference
		/// and leaves the caller's alone.
		/// </summary>
		protected BusRouteResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.route']/class[@name='DriveRoutePlanResult']"
	[global::Android.Runtime.Register ("com/amap/api/services/route/DriveRoutePlanResult", DoNotGenerateAcw=true)]
	public partial class DriveRoutePlanResult : global::Java.Lang.Object {
		/// <summary>
		/// Same peer shape for the plan result that OnDriveRoutePlanSearched delivers as p0.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/route/DriveRoutePlanResult", typeof (DriveRoutePlanResult));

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

		protected DriveRoutePlanResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.route']/class[@name='DriveRouteResult']"
	[global::Android.Runtime.Register ("com/amap/api/services/route/DriveRouteResult", DoNotGenerateAcw=true)]
	public partial class DriveRouteResult : global::Java.Lang.Object {
		/// <summary>
		/// Peer for the drive result passed to OnDriveRouteSearched. It is separate from
		/// DriveRoutePlanResult, and each has its own JNI class name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/route/DriveRouteResult", typeof (DriveRouteResult));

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

		protected DriveRouteResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.route']/class[@name='RideRouteResult']"
	[global::Android.Runtime.Register ("com/amap/api/services/route/RideRouteResult", DoNotGenerateAcw=true)]
	public partial class RideRouteResult : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/route/RideRouteResult", typeof (RideRouteResult));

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

		protected RideRouteResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.route']/class[@name='TruckRouteRestult']"
	[global::Android.Runtime.Register ("com/amap/api/services/route/TruckRouteRestult", DoNotGenerateAcw=true)]
	public partial class TruckRouteRestult : global::Java.Lang.Object {
		/// <summary>
		/// The name TruckRouteRestult matches the Java class name exactly, and the truck listener's
		/// JNI signature uses the same spelling. Renaming one side alone would break the lookup.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/route/TruckRouteRestult", typeof (TruckRouteRestult));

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

		protected TruckRouteRestult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.route']/class[@name='WalkRouteResult']"
	[global::Android.Runtime.Register ("com/amap/api/services/route/WalkRouteResult", DoNotGenerateAcw=true)]
	public partial class WalkRouteResult : global::Java.Lang.Object {
		/// <summary>
		/// Peer for the walk result passed to OnWalkRouteSearched, built the same way as the other
		/// result classes.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/route/WalkRouteResult", typeof (WalkRouteResult));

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

		protected WalkRouteResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}


	// RouteSearch's nested types and the fields its generated members use.
	public partial class RouteSearch {
		/// <summary>
		/// Static Delegate slots, one per Java method named in the field, shared by every
		/// RouteSearch instance. Each suffix is the JNI parameter type with its punctuation turned
		/// into underscores, which keeps the names distinct per overload.
		/// </summary>
		static Delegate cb_calculateRideRouteAsyn_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_;
		static Delegate cb_calculateTruckRoute_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_;
		static Delegate cb_calculateTruckRouteAsyn_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_;
		static Delegate cb_calculateWalkRoute_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_;
		static Delegate cb_calculateWalkRouteAsyn_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_;
		/// <summary>
		/// The three listener setters each get a slot here, matching the three weak_implementor_
		/// fields below.
		/// </summary>
		static Delegate cb_setOnRoutePlanSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRoutePlanSearchListener_;
		static Delegate cb_setOnTruckRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnTruckRouteSearchListener_;
		static Delegate cb_setRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRouteSearchListener_;

		/// <summary>
		/// One weak reference per listener setter. Unlike a strong field, it does not keep the
		/// implementor alive, so any code reading it must handle a target that has been collected,
		/// or a field that is still null because nothing was ever set.
		/// </summary>
		WeakReference weak_implementor_SetOnRoutePlanSearchListener;
		WeakReference weak_implementor_SetOnTruckRouteSearchListener;
		WeakReference weak_implementor_SetRouteSearchListener;

		// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.route']/class[@name='RouteSearch.BusRouteQuery']"
		[global::Android.Runtime.Register ("com/amap/api/services/route/RouteSearch$BusRouteQuery", DoNotGenerateAcw=true)]
		public partial class BusRouteQuery : global::Java.Lang.Object {
			/// <summary>
			/// The query classes follow the same peer pattern. Their JNI names use $ because they
			/// are nested inside RouteSearch.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/route/RouteSearch$BusRouteQuery", typeof (BusRouteQuery));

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
			/// Like every peer constructor here, this only wraps a Java object that already exists;
			/// no public constructor is declared.
			/// </summary>
			protected BusRouteQuery (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.route']/class[@name='RouteSearch.DrivePlanQuery']"
		[global::Android.Runtime.Register ("com/amap/api/services/route/RouteSearch$DrivePlanQuery", DoNotGenerateAcw=true)]
		public partial class DrivePlanQuery : global::Java.Lang.Object {
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/route/RouteSearch$DrivePlanQuery", typeof (DrivePlanQuery));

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

			protected DrivePlanQuery (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.route']/class[@name='RouteSearch.DriveRouteQuery']"
		[global::Android.Runtime.Register ("com/amap/api/services/route/RouteSearch$DriveRouteQuery", DoNotGenerateAcw=true)]
		public partial class DriveRouteQuery : global::Java.Lang.Object {
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/route/RouteSearch$DriveRouteQuery", typeof (DriveRouteQuery));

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

			protected DriveRouteQuery (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.route']/class[@name='RouteSearch.RideRouteQuery']"
		[global::Android.Runtime.Register ("com/amap/api/services/route/RouteSearch$RideRouteQuery", DoNotGenerateAcw=true)]
		public partial class RideRouteQuery : global::Java.Lang.Object {
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/route/RouteSearch$RideRouteQuery", typeof (RideRouteQuery));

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

			protected RideRouteQuery (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.route']/class[@name='RouteSearch.TruckRouteQuery']"
		[global::Android.Runtime.Register ("com/amap/api/services/route/RouteSearch$TruckRouteQuery", DoNotGenerateAcw=true)]
		public partial class TruckRouteQuery : global::Java.Lang.Object {
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/route/RouteSearch$TruckRouteQuery", typeof (TruckRouteQuery));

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

			protected TruckRouteQuery (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.route']/class[@name='RouteSearch.WalkRouteQuery']"
		[global::Android.Runtime.Register ("com/amap/api/services/route/RouteSearch$WalkRouteQuery", DoNotGenerateAcw=true)]
		public partial class WalkRouteQuery : global::Java.Lang.Object {
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/route/RouteSearch$WalkRouteQuery", typeof (WalkRouteQuery));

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

			protected WalkRouteQuery (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.services.route']/interface[@name='RouteSearch.OnRouteSearchListener']"
		[Register ("com/amap/api/services/route/RouteSearch$OnRouteSearchListener", "", "Com.Amap.Api.Services.Route.RouteSearch/IOnRouteSearchListenerInvoker")]
		public partial interface IOnRouteSearchListener : IJavaObject, IJavaPeerable {
			/// <summary>
			/// The Register arguments give the Java method name, its JNI signature (a
			/// BusRouteResult and an int, returning void), and a connector of the form method:type,
			/// assembly, whose type uses / for nested classes as .NET reflection names do. Calls
			/// from Java into a managed implementation are routed through that connector's handler.
			/// </summary>
			[Register ("onBusRouteSearched", "(Lcom/amap/api/services/route/BusRouteResult;I)V", "GetOnBusRouteSearched_Lcom_amap_api_services_route_BusRouteResult_IHandler:Com.Amap.Api.Services.Route.RouteSearch/IOnRouteSearchListenerInvoker, Shared.Droid.QualaZo")]
			void OnBusRouteSearched (global::Com.Amap.Api.Services.Route.BusRouteResult p0, int p1);

			/// <summary>
			/// Same shape as onBusRouteSearched with a DriveRouteResult. The signature string and
			/// the C# parameters must agree, or the JNI method lookup will not find the method.
			/// </summary>
			[Register ("onDriveRouteSearched", "(Lcom/amap/api/services/route/DriveRouteResult;I)V", "GetOnDriveRouteSearched_Lcom_amap_api_services_route_DriveRouteResult_IHandler:Com.Amap.Api.Services.Route.RouteSearch/IOnRouteSearchListenerInvoker, Shared.Droid.QualaZo")]
			void OnDriveRouteSearched (global::Com.Amap.Api.Services.Route.DriveRouteResult p0, int p1);

			/// <summary>
			/// Ride variant. Its first JNI parameter type is RideRouteResult, and the int stays the
			/// second parameter.
			/// </summary>
			[Register ("onRideRouteSearched", "(Lcom/amap/api/services/route/RideRouteResult;I)V", "GetOnRideRouteSearched_Lcom_amap_api_services_route_RideRouteResult_IHandler:Com.Amap.Api.Services.Route.RouteSearch/IOnRouteSearchListenerInvoker, Shared.Droid.QualaZo")]
			void OnRideRouteSearched (global::Com.Amap.Api.Services.Route.RideRouteResult p0, int p1);

			/// <summary>
			/// Walk variant. This is the fourth and last method an implementation of this interface
			/// must supply.
			/// </summary>
			[Register ("onWalkRouteSearched", "(Lcom/amap/api/services/route/WalkRouteResult;I)V", "GetOnWalkRouteSearched_Lcom_amap_api_services_route_WalkRouteResult_IHandler:Com.Amap.Api.Services.Route.RouteSearch/IOnRouteSearchListenerInvoker, Shared.Droid.QualaZo")]
			void OnWalkRouteSearched (global::Com.Amap.Api.Services.Route.WalkRouteResult p0, int p1);
		}

		public partial class BusRouteSearchedEventArgs : global::System.EventArgs {

			/// <summary>
			/// Stores both callback values exactly as given, with no checks, so P0 is null if Java
			/// passed null. The fields have no setters, so the values never change after
			/// construction.
			/// </summary>
			public BusRouteSearchedEventArgs (global::Com.Amap.Api.Services.Route.BusRouteResult p0, int p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Amap.Api.Services.Route.BusRouteResult p0;
			public global::Com.Amap.Api.Services.Route.BusRouteResult P0 {
				get { return p0; }
			}

			int p1;
			public int P1 {
				get { return p1; }
			}
		}

		public partial class DriveRouteSearchedEventArgs : global::System.EventArgs {

			/// <summary>
			/// Same storage rule as BusRouteSearchedEventArgs, for a DriveRouteResult.
			/// </summary>
			public DriveRouteSearchedEventArgs (global::Com.Amap.Api.Services.Route.DriveRouteResult p0, int p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Amap.Api.Services.Route.DriveRouteResult p0;
			public global::Com.Amap.Api.Services.Route.DriveRouteResult P0 {
				get { return p0; }
			}

			int p1;
			public int P1 {
				get { return p1; }
			}
		}

		public partial class RideRouteSearchedEventArgs : global::System.EventArgs {

			/// <summary>
			/// Same storage rule, for a RideRouteResult.
			/// </summary>
			public RideRouteSearchedEventArgs (global::Com.Amap.Api.Services.Route.RideRouteResult p0, int p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Amap.Api.Services.Route.RideRouteResult p0;
			public global::Com.Amap.Api.Services.Route.RideRouteResult P0 {
				get { return p0; }
			}

			int p1;
			public int P1 {
				get { return p1; }
			}
		}

		public partial class WalkRouteSearchedEventArgs : global::System.EventArgs {

			/// <summary>
			/// Same storage rule, for a WalkRouteResult.
			/// </summary>
			public WalkRouteSearchedEventArgs (global::Com.Amap.Api.Services.Route.WalkRouteResult p0, int p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Amap.Api.Services.Route.WalkRouteResult p0;
			public global::Com.Amap.Api.Services.Route.WalkRouteResult P0 {
				get { return p0; }
			}

			int p1;
			public int P1 {
				get { return p1; }
			}
		}

		[global::Android.Runtime.Register ("mono/com/amap/api/services/route/RouteSearch_OnRouteSearchListenerImplementor")]
		internal sealed partial class IOnRouteSearchListenerImplementor : global::Java.Lang.Object, IOnRouteSearchListener {

			/// <summary>
			/// The object reported as sender to every handler. It is fixed at construction and is
			/// the caller's object, not this implementor.
			/// </summary>
			object sender;

			/// <summary>
			/// Creation runs in two JNI steps. StartCreateInstance yields a local reference to a
			/// new instance of the registered Java class, and the base constructor takes that
			/// reference over because of TransferLocalRef.
			/// </summary>
			public IOnRouteSearchListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/amap/api/services/route/RouteSearch_OnRouteSearchListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// FinishCreateInstance then runs the Java class's no-argument constructor, ()V, on
				// this.Handle, which the base constructor has already set.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				// sender is stored last. The handler fields stay null until a caller assigns them
				// after construction, so no handler can run before sender is set.
				this.sender = sender;
			}

			/// <summary>
			/// These are public delegate fields, not events. Callers combine and remove handlers
			/// with += and -=, and removing the last one leaves the field null again, which
			/// __IsEmpty checks for.
			/// </summary>
			public global::System.EventHandler<BusRouteSearchedEventArgs> OnBusRouteSearchedHandler;

			public void OnBusRouteSearched (global::Com.Amap.Api.Services.Route.BusRouteResult p0, int p1)
			{
				// Reading the field once into a local means a handler removed on another thread
				// between the null check and the call cannot cause a NullReferenceException. With
				// no handler, the callback is silently dropped.
				var __h = OnBusRouteSearchedHandler;
				if (__h != null)
					__h (sender, new BusRouteSearchedEventArgs (p0, p1));
			}

			public global::System.EventHandler<DriveRouteSearchedEventArgs> OnDriveRouteSearchedHandler;

			public void OnDriveRouteSearched (global::Com.Amap.Api.Services.Route.DriveRouteResult p0, int p1)
			{
				// A new DriveRouteSearchedEventArgs is built for each call, so separate callbacks
				// never share an args object.
				var __h = OnDriveRouteSearchedHandler;
				if (__h != null)
					__h (sender, new DriveRouteSearchedEventArgs (p0, p1));
			}

			public global::System.EventHandler<RideRouteSearchedEventArgs> OnRideRouteSearchedHandler;

			public void OnRideRouteSearched (global::Com.Amap.Api.Services.Route.RideRouteResult p0, int p1)
			{
				// Ride callbacks follow the same copy, check and invoke order, using their own
				// handler field.
				var __h = OnRideRouteSearchedHandler;
				if (__h != null)
					__h (sender, new RideRouteSearchedEventArgs (p0, p1));
			}

			public global::System.EventHandler<WalkRouteSearchedEventArgs> OnWalkRouteSearchedHandler;

			public void OnWalkRouteSearched (global::Com.Amap.Api.Services.Route.WalkRouteResult p0, int p1)
			{
				// Walk callbacks do the same. The four handler fields are independent, so setting
				// one does not enable the others.
				var __h = OnWalkRouteSearchedHandler;
				if (__h != null)
					__h (sender, new WalkRouteSearchedEventArgs (p0, p1));
			}

			/// <summary>
			/// Returns true only when all four handler fields are null. For example, with just
			/// OnWalkRouteSearchedHandler set it returns false, and once that handler is removed it
			/// returns true. A null value argument throws NullReferenceException.
			/// </summary>
			internal static bool __IsEmpty (IOnRouteSearchListenerImplementor value)
			{
				return value.OnBusRouteSearchedHandler == null &&
					value.OnDriveRouteSearchedHandler == null &&
					value.OnRideRouteSearchedHandler == null &&
					value.OnWalkRouteSearchedHandler == null;
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.services.route']/interface[@name='RouteSearch.OnRoutePlanSearchListener']"
		[Register ("com/amap/api/services/route/RouteSearch$OnRoutePlanSearchListener", "", "Com.Amap.Api.Services.Route.RouteSearch/IOnRoutePlanSearchListenerInvoker")]
		public partial interface IOnRoutePlanSearchListener : IJavaObject, IJavaPeerable {
			/// <summary>
			/// onDriveRoutePlanSearched takes a DriveRoutePlanResult and an int and returns void,
			/// as the signature (L...;I)V states. It is the only method in this interface.
			/// </summary>
			[Register ("onDriveRoutePlanSearched", "(Lcom/amap/api/services/route/DriveRoutePlanResult;I)V", "GetOnDriveRoutePlanSearched_Lcom_amap_api_services_route_DriveRoutePlanResult_IHandler:Com.Amap.Api.Services.Route.RouteSearch/IOnRoutePlanSearchListenerInvoker, Shared.Droid.QualaZo")]
			void OnDriveRoutePlanSearched (global::Com.Amap.Api.Services.Route.DriveRoutePlanResult p0, int p1);
		}

		public partial class RoutePlanSearchEventArgs : global::System.EventArgs {

			/// <summary>
			/// Holds the plan result and int from the callback unchanged, with no validation and no
			/// setters.
			/// </summary>
			public RoutePlanSearchEventArgs (global::Com.Amap.Api.Services.Route.DriveRoutePlanResult p0, int p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Amap.Api.Services.Route.DriveRoutePlanResult p0;
			public global::Com.Amap.Api.Services.Route.DriveRoutePlanResult P0 {
				get { return p0; }
			}

			int p1;
			public int P1 {
				get { return p1; }
			}
		}

		[global::Android.Runtime.Register ("mono/com/amap/api/services/route/RouteSearch_OnRoutePlanSearchListenerImplementor")]
		internal sealed partial class IOnRoutePlanSearchListenerImplementor : global::Java.Lang.Object, IOnRoutePlanSearchListener {

			object sender;

			/// <summary>
			/// Same two-step creation as the route implementor, using this listener's own
			/// registered Java class name. The name passed to StartCreateInstance must match the
			/// Register attribute on the class, or the Java class cannot be found.
			/// </summary>
			public IOnRoutePlanSearchListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/amap/api/services/route/RouteSearch_OnRoutePlanSearchListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// A single Handler field, since this interface has only one method; __IsEmpty looks at
			/// nothing else.
			/// </summary>
			public global::System.EventHandler<RoutePlanSearchEventArgs> Handler;

			public void OnDriveRoutePlanSearched (global::Com.Amap.Api.Services.Route.DriveRoutePlanResult p0, int p1)
			{
				// The local copy protects the null check against a concurrent removal. If no
				// handler is set, the callback is ignored.
				var __h = Handler;
				if (__h != null)
					__h (sender, new RoutePlanSearchEventArgs (p0, p1));
			}

			/// <summary>
			/// Returns true exactly when Handler is null, meaning no subscriber remains.
			/// </summary>
			internal static bool __IsEmpty (IOnRoutePlanSearchListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.services.route']/interface[@name='RouteSearch.OnTruckRouteSearchListener']"
		[Register ("com/amap/api/services/route/RouteSearch$OnTruckRouteSearchListener", "", "Com.Amap.Api.Services.Route.RouteSearch/IOnTruckRouteSearchListenerInvoker")]
		public partial interface IOnTruckRouteSearchListener : IJavaObject, IJavaPeerable {
			/// <summary>
			/// The JNI signature spells the parameter class TruckRouteRestult, the same name as the
			/// managed type it is bound to.
			/// </summary>
			[Register ("onTruckRouteSearched", "(Lcom/amap/api/services/route/TruckRouteRestult;I)V", "GetOnTruckRouteSearched_Lcom_amap_api_services_route_TruckRouteRestult_IHandler:Com.Amap.Api.Services.Route.RouteSearch/IOnTruckRouteSearchListenerInvoker, Shared.Droid.QualaZo")]
			void OnTruckRouteSearched (global::Com.Amap.Api.Services.Route.TruckRouteRestult p0, int p1);
		}

		public partial class TruckRouteSearchEventArgs : global::System.EventArgs {

			/// <summary>
			/// Keeps the truck result and int as passed, and exposes them read-only through P0 and
			/// P1.
			/// </summary>
			public TruckRouteSearchEventArgs (global::Com.Amap.Api.Services.Route.TruckRouteRestult p0, int p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Amap.Api.Services.Route.TruckRouteRestult p0;
			public global::Com.Amap.Api.Services.Route.TruckRouteRestult P0 {
				get { return p0; }
			}

			int p1;
			public int P1 {
				get { return p1; }
			}
		}

		[global::Android.Runtime.Register ("mono/com/amap/api/services/route/RouteSearch_OnTruckRouteSearchListenerImplementor")]
		internal sealed partial class IOnTruckRouteSearchListenerImplementor : global::Java.Lang.Object, IOnTruckRouteSearchListener {

			object sender;

			/// <summary>
			/// Same construction as the other implementors, naming the truck listener's Java class.
			/// sender is set only after the Java constructor has run.
			/// </summary>
			public IOnTruckRouteSearchListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/amap/api/services/route/RouteSearch_OnTruckRouteSearchListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// The only delegate this implementor raises.
			/// </summary>
			public global::System.EventHandler<TruckRouteSearchEventArgs> Handler;

			public void OnTruckRouteSearched (global::Com.Amap.Api.Services.Route.TruckRouteRestult p0, int p1)
			{
				// Copy, check, then invoke: a new TruckRouteSearchEventArgs per call carries p0
				// and p1 unchanged. If Handler combines several delegates they run in order, and
				// an exception from one stops the ones after it.
				var __h = Handler;
				if (__h != null)
					__h (sender, new TruckRouteSearchEventArgs (p0, p1));
			}

			/// <summary>
			/// Same emptiness rule as the plan implementor: it reports empty exactly when Handler
			/// is null.
			/// </summary>
			internal static bool __IsEmpty (IOnTruckRouteSearchListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

	}
}
