/*
 * Lets C# code read and write the fields of a Java camera-update object, call its Java methods,
 * and subclass it. Each property reads or writes the matching Java field on every access through
 * the shared _members table, so the C# wrapper keeps no copy of the state; the Java object holds
 * it. The protected virtual methods pack their arguments and invoke the Java method. Each static
 * n_ callback, fetched lazily through its Get...Handler, turns the incoming JNI handles back into
 * wrappers and calls the managed method, which is how calls from Java reach a C# subclass. The
 * nested Type wraps the Java enum stored in NowType. The constructor must bind a Java object to
 * Handle before any field or method is used, because all of them act on it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Autonavi.Amap.Mapcore
{
	/// <summary>
	/// <para>A camera update encapsulates an adjustment to the camera that can be applied to the map. </para>
	/// </summary>
	/// <remarks>
	///  <para>A camera update encapsulates an adjustment to the camera that can be applied to the map. </para>
	/// </remarks>
	[global::Android.Runtime.Register("com/autonavi/amap/mapcore/AbstractCameraUpdateMessage", DoNotGenerateAcw=true)]
	public abstract class AbstractCameraUpdateMessage : global::Java.Lang.Object
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/field[@name='amount']"
		[Register ("amount")]
		public float Amount {
			get {
				// The key joins the Java field name and its JNI type descriptor with a dot.
				// "amount.F" names the field amount of type float. A descriptor that does not
				// match the Java field makes the lookup fail at run time.
				return _members.InstanceFields.GetSingleValue ("amount.F", this);
			}
			set {
				// The value is written straight into the Java field. Nothing on the managed side
				// checks or clamps it, so a negative or out-of-range amount reaches Java exactly
				// as given.
				_members.InstanceFields.SetValue ("amount.F", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/field[@name='anchorX']"
		[Register ("anchorX")]
		public int AnchorX {
			get {
				return _members.InstanceFields.GetInt32Value ("anchorX.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("anchorX.I", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/field[@name='anchorY']"
		[Register ("anchorY")]
		public int AnchorY {
			get {
				return _members.InstanceFields.GetInt32Value ("anchorY.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("anchorY.I", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/field[@name='bearing']"
		[Register ("bearing")]
		public float Bearing {
			get {
				// bearing is a float field like amount. Each get makes a fresh JNI read, so two
				// reads can differ if Java code changed the field in between.
				return _members.InstanceFields.GetSingleValue ("bearing.F", this);
			}
			set {
				_members.InstanceFields.SetValue ("bearing.F", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/field[@name='bounds']"
		[Register ("bounds")]
		public global::Com.Amap.Api.Maps.Model.LatLngBounds Bounds {
			get {
				// GetObjectValue returns a new JNI local reference. TransferLocalRef hands that
				// reference to GetObject, which takes over releasing it, so the getter leaves no
				// local reference behind.
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLngBounds> (_members.InstanceFields.GetObjectValue ("bounds.Lcom/amap/api/maps/model/LatLngBounds;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The setter turns the managed wrapper into a fresh JNI local reference that the
				// field write below can pass to Java.
				var __v = JNIEnv.ToLocalJniHandle (value);
				try {
					// JniObjectReference only wraps the raw handle and does not take ownership of
					// it, which is why the local reference still has to be deleted below.
					_members.InstanceFields.SetValue ("bounds.Lcom/amap/api/maps/model/LatLngBounds;", this, new JniObjectReference (__v));
				} finally {
					// Deleting in finally releases the local reference even when SetValue throws.
					// The Java field holds its own reference to the object, so deleting the local
					// one does not clear the field.
					JNIEnv.DeleteLocalRef (__v);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/field[@name='cameraPosition']"
		[Register ("cameraPosition")]
		public global::Com.Amap.Api.Maps.Model.CameraPosition CameraPosition {
			get {
				// An object descriptor is L, the slash-separated Java class name, and a semicolon.
				// Here it names the CameraPosition class, and it must match the field's declared
				// Java type exactly.
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.CameraPosition> (_members.InstanceFields.GetObjectValue ("cameraPosition.Lcom/amap/api/maps/model/CameraPosition;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				var __v = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("cameraPosition.Lcom/amap/api/maps/model/CameraPosition;", this, new JniObjectReference (__v));
				} finally {
					JNIEnv.DeleteLocalRef (__v);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/field[@name='curZoolScale']"
		[Register ("curZoolScale")]
		public float CurZoolScale {
			get {
				// The field name in the key must match the Java field character for character,
				// spelling included, because the lookup goes by name and descriptor together.
				return _members.InstanceFields.GetSingleValue ("curZoolScale.F", this);
			}
			set {
				_members.InstanceFields.SetValue ("curZoolScale.F", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/field[@name='focus']"
		[Register ("focus")]
		public global::Android.Graphics.Point Focus {
			get {
				// focus and geoPoint are separate Point fields with separate keys. Assigning one
				// through its setter does not reassign the other.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (_members.InstanceFields.GetObjectValue ("focus.Landroid/graphics/Point;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				var __v = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("focus.Landroid/graphics/Point;", this, new JniObjectReference (__v));
				} finally {
					JNIEnv.DeleteLocalRef (__v);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/field[@name='geoPoint']"
		[Register ("geoPoint")]
		public global::Android.Graphics.Point GeoPoint {
			get {
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (_members.InstanceFields.GetObjectValue ("geoPoint.Landroid/graphics/Point;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				var __v = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("geoPoint.Landroid/graphics/Point;", this, new JniObjectReference (__v));
				} finally {
					JNIEnv.DeleteLocalRef (__v);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/field[@name='height']"
		[Register ("height")]
		public int Height {
			get {
				// height is read as an int. Nothing here relates it to width or to the padding
				// fields; each is fetched and stored on its own.
				return _members.InstanceFields.GetInt32Value ("height.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("height.I", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/field[@name='isChangeFinished']"
		[Register ("isChangeFinished")]
		public bool IsChangeFinished {
			get {
				// Descriptor Z is the JNI code for a Java boolean, which arrives here as a C#
				// bool.
				return _members.InstanceFields.GetBooleanValue ("isChangeFinished.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("isChangeFinished.Z", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/field[@name='isUseAnchor']"
		[Register ("isUseAnchor")]
		public bool IsUseAnchor {
			get {
				return _members.InstanceFields.GetBooleanValue ("isUseAnchor.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("isUseAnchor.Z", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/field[@name='mDuration']"
		[Register ("mDuration")]
		public long MDuration {
			get {
				// Descriptor J is the JNI code for a Java long, so mDuration is read and written
				// as a 64-bit C# long.
				return _members.InstanceFields.GetInt64Value ("mDuration.J", this);
			}
			set {
				_members.InstanceFields.SetValue ("mDuration.J", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/field[@name='mapConfig']"
		[Register ("mapConfig")]
		public global::Com.Autonavi.Amap.Mapcore.Interfaces.IMapConfig MapConfig {
			get {
				// The descriptor names a Java interface, so the field can hold any Java object
				// that implements it. GetObject picks the managed wrapper from the handle it is
				// given.
				return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.Interfaces.IMapConfig> (_members.InstanceFields.GetObjectValue ("mapConfig.Lcom/autonavi/amap/mapcore/interfaces/IMapConfig;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				var __v = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mapConfig.Lcom/autonavi/amap/mapcore/interfaces/IMapConfig;", this, new JniObjectReference (__v));
				} finally {
					JNIEnv.DeleteLocalRef (__v);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/field[@name='maxZoomLevel']"
		[Register ("maxZoomLevel")]
		public float MaxZoomLevel {
			get {
				// maxZoomLevel and minZoomLevel are independent float fields. Nothing in this
				// class keeps the minimum below the maximum when either one is set.
				return _members.InstanceFields.GetSingleValue ("maxZoomLevel.F", this);
			}
			set {
				_members.InstanceFields.SetValue ("maxZoomLevel.F", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/field[@name='minZoomLevel']"
		[Register ("minZoomLevel")]
		public float MinZoomLevel {
			get {
				return _members.InstanceFields.GetSingleValue ("minZoomLevel.F", this);
			}
			set {
				_members.InstanceFields.SetValue ("minZoomLevel.F", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/field[@name='nowType']"
		[Register ("nowType")]
		public global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type NowType {
			get {
				// The $ in the descriptor marks Type as a class nested inside the Java
				// camera-update class. The nested C# class below wraps that Java class.
				return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type> (_members.InstanceFields.GetObjectValue ("nowType.Lcom/autonavi/amap/mapcore/AbstractCameraUpdateMessage$Type;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				var __v = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("nowType.Lcom/autonavi/amap/mapcore/AbstractCameraUpdateMessage$Type;", this, new JniObjectReference (__v));
				} finally {
					JNIEnv.DeleteLocalRef (__v);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/field[@name='paddingBottom']"
		[Register ("paddingBottom")]
		public int PaddingBottom {
			get {
				// The four padding fields are separate ints. Code that needs all four makes four
				// JNI reads, one per property.
				return _members.InstanceFields.GetInt32Value ("paddingBottom.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("paddingBottom.I", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/field[@name='paddingLeft']"
		[Register ("paddingLeft")]
		public int PaddingLeft {
			get {
				return _members.InstanceFields.GetInt32Value ("paddingLeft.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("paddingLeft.I", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/field[@name='paddingRight']"
		[Register ("paddingRight")]
		public int PaddingRight {
			get {
				return _members.InstanceFields.GetInt32Value ("paddingRight.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("paddingRight.I", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/field[@name='paddingTop']"
		[Register ("paddingTop")]
		public int PaddingTop {
			get {
				return _members.InstanceFields.GetInt32Value ("paddingTop.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("paddingTop.I", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/field[@name='tilt']"
		[Register ("tilt")]
		public float Tilt {
			get {
				return _members.InstanceFields.GetSingleValue ("tilt.F", this);
			}
			set {
				_members.InstanceFields.SetValue ("tilt.F", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/field[@name='width']"
		[Register ("width")]
		public int Width {
			get {
				return _members.InstanceFields.GetInt32Value ("width.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("width.I", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/field[@name='xPixel']"
		[Register ("xPixel")]
		public float XPixel {
			get {
				// xPixel and yPixel are floats, while anchorX and anchorY are ints, so values
				// stored here keep fractional parts that the anchor fields cannot hold.
				return _members.InstanceFields.GetSingleValue ("xPixel.F", this);
			}
			set {
				_members.InstanceFields.SetValue ("xPixel.F", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/field[@name='yPixel']"
		[Register ("yPixel")]
		public float YPixel {
			get {
				return _members.InstanceFields.GetSingleValue ("yPixel.F", this);
			}
			set {
				_members.InstanceFields.SetValue ("yPixel.F", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/field[@name='zoom']"
		[Register ("zoom")]
		public float Zoom {
			get {
				// zoom is one more float field. Like every property here, it does no range check
				// of its own before reaching Java.
				return _members.InstanceFields.GetSingleValue ("zoom.F", this);
			}
			set {
				_members.InstanceFields.SetValue ("zoom.F", this, value);
			}
		}

		/// <summary>
		/// Returns the JNI class handle held by _members. The new modifier hides the member of the
		/// same name inherited from Java.Lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Created once for the type. It ties the Java class name to this managed type, and every
		/// field key and method key in the class is resolved against that Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/autonavi/amap/mapcore/AbstractCameraUpdateMessage", typeof (AbstractCameraUpdateMessage));

		/// <summary>
		/// Returning this type's own _members lets the base class resolve fields and methods
		/// against this Java class instead of a base one.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base Java.Lang.Object which Java class and
		/// managed type belong to this binding. That lets calls on an instance of a managed
		/// subclass be told apart from calls on the bound type itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. transfer says whether the wrapper takes over
		/// the caller's reference or leaves it with the caller.
		/// </summary>
		protected AbstractCameraUpdateMessage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/constructor[@name='AbstractCameraUpdateMessage' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe AbstractCameraUpdateMessage () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already nonzero when this instance is bound to an existing Java object.
			// Returning here keeps a second Java object from being created and bound to the same
			// wrapper.
			if (Handle != IntPtr.Zero)
				return;

			// The runtime type is passed in, so a managed subclass gets the Java class registered
			// for that subclass rather than the abstract one. SetHandle binds the result before
			// FinishCreateInstance completes the "()V" constructor call, and these steps must stay
			// in this order.
			SetHandle (_members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null).Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Holds the delegate for calls coming from Java. It stays null until the runtime first
		/// asks the handler for it.
		/// </summary>
		static Delegate cb_changeCenterByAnchor_Lcom_autonavi_amap_api_mapcore_IGLMapState_Landroid_graphics_Point_;
		#pragma warning disable 0169
		/// <summary>
		/// The Register attribute of the two-argument ChangeCenterByAnchor names this handler, so
		/// the runtime finds it by name instead of through a direct call.
		/// </summary>
		static Delegate GetChangeCenterByAnchor_Lcom_autonavi_amap_api_mapcore_IGLMapState_Landroid_graphics_Point_Handler ()
		{
			// Creates the delegate on first request and reuses it afterwards. The cast type
			// matches n_'s shape: two pointers for the JNI environment and this, two object
			// handles, and a void result. CreateDelegate wraps n_ so that a managed exception is
			// passed back to Java.
			if (cb_changeCenterByAnchor_Lcom_autonavi_amap_api_mapcore_IGLMapState_Landroid_graphics_Point_ == null)
				cb_changeCenterByAnchor_Lcom_autonavi_amap_api_mapcore_IGLMapState_Landroid_graphics_Point_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_ChangeCenterByAnchor_Lcom_autonavi_amap_api_mapcore_IGLMapState_Landroid_graphics_Point_);
			return cb_changeCenterByAnchor_Lcom_autonavi_amap_api_mapcore_IGLMapState_Landroid_graphics_Point_;
		}

		/// <summary>
		/// This is the entry point Java calls into. DoNotTransfer is used because the incoming
		/// handles belong to the Java caller, so the wrappers made from them must not release them.
		/// </summary>
		static void n_ChangeCenterByAnchor_Lcom_autonavi_amap_api_mapcore_IGLMapState_Landroid_graphics_Point_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState p0 = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Point p1 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual method, so a subclass override runs if there is one. Without an
			// override, the base body below forwards to the Java implementation.
			__this.ChangeCenterByAnchor (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/method[@name='changeCenterByAnchor' and count(parameter)=2 and parameter[1][@type='com.autonavi.amap.api.mapcore.IGLMapState'] and parameter[2][@type='android.graphics.Point']]"
		[Register ("changeCenterByAnchor", "(Lcom/autonavi/amap/api/mapcore/IGLMapState;Landroid/graphics/Point;)V", "GetChangeCenterByAnchor_Lcom_autonavi_amap_api_mapcore_IGLMapState_Landroid_graphics_Point_Handler")]
		protected virtual unsafe void ChangeCenterByAnchor (global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState p0, global::Android.Graphics.Point p1)
		{
			try {
				// The argument array lives on the stack for this call only. A null wrapper becomes
				// IntPtr.Zero, so ChangeCenterByAnchor(state, null) passes state's handle and a
				// Java null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// The key is the name, a dot, and the descriptor. When the runtime type is a
				// managed subclass, the Java method is called non-virtually, so Java does not
				// dispatch back into the override and recurse.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("changeCenterByAnchor.(Lcom/autonavi/amap/api/mapcore/IGLMapState;Landroid/graphics/Point;)V", this, __args);
			} finally {
				// KeepAlive keeps both wrappers reachable until the Java call returns. Without it,
				// a collection during the call could finalize a wrapper whose raw handle was
				// copied into __args.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		static Delegate cb_changeCenterByAnchor_Lcom_autonavi_amap_api_mapcore_IGLMapState_Landroid_graphics_Point_II;
		#pragma warning disable 0169
		static Delegate GetChangeCenterByAnchor_Lcom_autonavi_amap_api_mapcore_IGLMapState_Landroid_graphics_Point_IIHandler ()
		{
			// This overload has its own cache field and handler because the Register attribute
			// links each Java signature to a separate connector. Its marshal type adds two int
			// parameters to the shape above.
			if (cb_changeCenterByAnchor_Lcom_autonavi_amap_api_mapcore_IGLMapState_Landroid_graphics_Point_II == null)
				cb_changeCenterByAnchor_Lcom_autonavi_amap_api_mapcore_IGLMapState_Landroid_graphics_Point_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLII_V) n_ChangeCenterByAnchor_Lcom_autonavi_amap_api_mapcore_IGLMapState_Landroid_graphics_Point_II);
			return cb_changeCenterByAnchor_Lcom_autonavi_amap_api_mapcore_IGLMapState_Landroid_graphics_Point_II;
		}

		static void n_ChangeCenterByAnchor_Lcom_autonavi_amap_api_mapcore_IGLMapState_Landroid_graphics_Point_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, int p3)
		{
			global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState p0 = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Point p1 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.ChangeCenterByAnchor (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/method[@name='changeCenterByAnchor' and count(parameter)=4 and parameter[1][@type='com.autonavi.amap.api.mapcore.IGLMapState'] and parameter[2][@type='android.graphics.Point'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("changeCenterByAnchor", "(Lcom/autonavi/amap/api/mapcore/IGLMapState;Landroid/graphics/Point;II)V", "GetChangeCenterByAnchor_Lcom_autonavi_amap_api_mapcore_IGLMapState_Landroid_graphics_Point_IIHandler")]
		protected virtual unsafe void ChangeCenterByAnchor (global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState p0, global::Android.Graphics.Point p1, int p2, int p3)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// The two ints are copied by value into the argument slots, so unlike the object
				// arguments they need no null check and no KeepAlive.
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				// The descriptor "(L...;L...;II)V" is what tells Java this overload apart from the
				// two-argument one: two objects, two ints, no result.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("changeCenterByAnchor.(Lcom/autonavi/amap/api/mapcore/IGLMapState;Landroid/graphics/Point;II)V", this, __args);
			} finally {
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		static Delegate cb_getAnchorGeoPoint_Lcom_autonavi_amap_api_mapcore_IGLMapState_II;
		#pragma warning disable 0169
		static Delegate GetGetAnchorGeoPoint_Lcom_autonavi_amap_api_mapcore_IGLMapState_IIHandler ()
		{
			if (cb_getAnchorGeoPoint_Lcom_autonavi_amap_api_mapcore_IGLMapState_II == null)
				cb_getAnchorGeoPoint_Lcom_autonavi_amap_api_mapcore_IGLMapState_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_L) n_GetAnchorGeoPoint_Lcom_autonavi_amap_api_mapcore_IGLMapState_II);
			return cb_getAnchorGeoPoint_Lcom_autonavi_amap_api_mapcore_IGLMapState_II;
		}

		static IntPtr n_GetAnchorGeoPoint_Lcom_autonavi_amap_api_mapcore_IGLMapState_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState p0 = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The returned Point is turned into a new local reference, and that handle is what
			// Java receives as the method's result.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetAnchorGeoPoint (p0, p1, p2));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/method[@name='getAnchorGeoPoint' and count(parameter)=3 and parameter[1][@type='com.autonavi.amap.api.mapcore.IGLMapState'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("getAnchorGeoPoint", "(Lcom/autonavi/amap/api/mapcore/IGLMapState;II)Landroid/graphics/Point;", "GetGetAnchorGeoPoint_Lcom_autonavi_amap_api_mapcore_IGLMapState_IIHandler")]
		protected virtual unsafe global::Android.Graphics.Point GetAnchorGeoPoint (global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState p0, int p1, int p2)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				// The descriptor's trailing Landroid/graphics/Point; is the return type.
				// InvokeVirtualObjectMethod hands back a local reference to that result.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getAnchorGeoPoint.(Lcom/autonavi/amap/api/mapcore/IGLMapState;II)Landroid/graphics/Point;", this, __args);
				// TransferLocalRef lets the wrapper take over the returned local reference, so the
				// method leaves none behind.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only p0 needs keeping alive. p1 and p2 are ints copied into the argument array.
				GC.KeepAlive (p0);
			}
		}

		static Delegate cb_mergeCameraUpdateDelegate_Lcom_autonavi_amap_mapcore_AbstractCameraUpdateMessage_;
		#pragma warning disable 0169
		static Delegate GetMergeCameraUpdateDelegate_Lcom_autonavi_amap_mapcore_AbstractCameraUpdateMessage_Handler ()
		{
			// Same lazy pattern as the other handlers. The marshal type takes two pointers and one
			// object handle and returns nothing.
			if (cb_mergeCameraUpdateDelegate_Lcom_autonavi_amap_mapcore_AbstractCameraUpdateMessage_ == null)
				cb_mergeCameraUpdateDelegate_Lcom_autonavi_amap_mapcore_AbstractCameraUpdateMessage_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_MergeCameraUpdateDelegate_Lcom_autonavi_amap_mapcore_AbstractCameraUpdateMessage_);
			return cb_mergeCameraUpdateDelegate_Lcom_autonavi_amap_mapcore_AbstractCameraUpdateMessage_;
		}

		static void n_MergeCameraUpdateDelegate_Lcom_autonavi_amap_mapcore_AbstractCameraUpdateMessage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage p0 = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage> (native_p0, JniHandleOwnership.DoNotTransfer);
			// MergeCameraUpdateDelegate is abstract, so a call arriving from Java here always runs
			// a subclass implementation. The other message is wrapped without taking over its
			// handle.
			__this.MergeCameraUpdateDelegate (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/method[@name='mergeCameraUpdateDelegate' and count(parameter)=1 and parameter[1][@type='com.autonavi.amap.mapcore.AbstractCameraUpdateMessage']]"
		[Register ("mergeCameraUpdateDelegate", "(Lcom/autonavi/amap/mapcore/AbstractCameraUpdateMessage;)V", "GetMergeCameraUpdateDelegate_Lcom_autonavi_amap_mapcore_AbstractCameraUpdateMessage_Handler")]
		public abstract void MergeCameraUpdateDelegate (global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage p0);

		static Delegate cb_normalChange_Lcom_autonavi_amap_api_mapcore_IGLMapState_;
		#pragma warning disable 0169
		static Delegate GetNormalChange_Lcom_autonavi_amap_api_mapcore_IGLMapState_Handler ()
		{
			// The handler for normalChange is created on first use and cached in its own static
			// field, like the others.
			if (cb_normalChange_Lcom_autonavi_amap_api_mapcore_IGLMapState_ == null)
				cb_normalChange_Lcom_autonavi_amap_api_mapcore_IGLMapState_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_NormalChange_Lcom_autonavi_amap_api_mapcore_IGLMapState_);
			return cb_normalChange_Lcom_autonavi_amap_api_mapcore_IGLMapState_;
		}

		static void n_NormalChange_Lcom_autonavi_amap_api_mapcore_IGLMapState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState p0 = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState> (native_p0, JniHandleOwnership.DoNotTransfer);
			// NormalChange is virtual, so an override runs when present. Otherwise the base body
			// invokes the Java method.
			__this.NormalChange (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/method[@name='normalChange' and count(parameter)=1 and parameter[1][@type='com.autonavi.amap.api.mapcore.IGLMapState']]"
		[Register ("normalChange", "(Lcom/autonavi/amap/api/mapcore/IGLMapState;)V", "GetNormalChange_Lcom_autonavi_amap_api_mapcore_IGLMapState_Handler")]
		protected virtual unsafe void NormalChange (global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// One argument slot holds the map-state handle, or IntPtr.Zero when p0 is null.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("normalChange.(Lcom/autonavi/amap/api/mapcore/IGLMapState;)V", this, __args);
			} finally {
				// Keeps the map-state wrapper alive until the Java call has returned.
				GC.KeepAlive (p0);
			}
		}

		static Delegate cb_runCameraUpdate_Lcom_autonavi_amap_api_mapcore_IGLMapState_;
		#pragma warning disable 0169
		static Delegate GetRunCameraUpdate_Lcom_autonavi_amap_api_mapcore_IGLMapState_Handler ()
		{
			// runCameraUpdate shares its marshal shape with normalChange, but it has its own
			// cached delegate, so the two are never mixed up.
			if (cb_runCameraUpdate_Lcom_autonavi_amap_api_mapcore_IGLMapState_ == null)
				cb_runCameraUpdate_Lcom_autonavi_amap_api_mapcore_IGLMapState_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RunCameraUpdate_Lcom_autonavi_amap_api_mapcore_IGLMapState_);
			return cb_runCameraUpdate_Lcom_autonavi_amap_api_mapcore_IGLMapState_;
		}

		static void n_RunCameraUpdate_Lcom_autonavi_amap_api_mapcore_IGLMapState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage __this = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState p0 = global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState> (native_p0, JniHandleOwnership.DoNotTransfer);
			// RunCameraUpdate is abstract, so every Java call that arrives through this connector
			// lands in a subclass's implementation.
			__this.RunCameraUpdate (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage']/method[@name='runCameraUpdate' and count(parameter)=1 and parameter[1][@type='com.autonavi.amap.api.mapcore.IGLMapState']]"
		[Register ("runCameraUpdate", "(Lcom/autonavi/amap/api/mapcore/IGLMapState;)V", "GetRunCameraUpdate_Lcom_autonavi_amap_api_mapcore_IGLMapState_Handler")]
		public abstract void RunCameraUpdate (global::Com.Autonavi.Amap.Api.Mapcore.IGLMapState p0);

		/// <summary>
		/// Wraps the Java enum nested in the camera-update class. Its constants reach C# as
		/// Java.Lang.Enum objects rather than a C# enum, so they carry no C# numeric values.
		/// </summary>
		[global::Android.Runtime.Register ("com/autonavi/amap/mapcore/AbstractCameraUpdateMessage$Type", DoNotGenerateAcw=true)]
		public sealed class Type : global::Java.Lang.Enum {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage.Type']/field[@name='ChangeBearing']"
			[Register ("changeBearing")]
			public static global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type ChangeBearing {
				get {
					// Each access reads the static Java field again and wraps the returned local
					// reference, taking it over through TransferLocalRef.
					return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type> (_members.StaticFields.GetObjectValue ("changeBearing.Lcom/autonavi/amap/mapcore/AbstractCameraUpdateMessage$Type;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage.Type']/field[@name='ChangeBearingGeoCenter']"
			[Register ("changeBearingGeoCenter")]
			public static global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type ChangeBearingGeoCenter {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type> (_members.StaticFields.GetObjectValue ("changeBearingGeoCenter.Lcom/autonavi/amap/mapcore/AbstractCameraUpdateMessage$Type;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage.Type']/field[@name='ChangeCenter']"
			[Register ("changeCenter")]
			public static global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type ChangeCenter {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type> (_members.StaticFields.GetObjectValue ("changeCenter.Lcom/autonavi/amap/mapcore/AbstractCameraUpdateMessage$Type;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage.Type']/field[@name='ChangeGeoCenterZoom']"
			[Register ("changeGeoCenterZoom")]
			public static global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type ChangeGeoCenterZoom {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type> (_members.StaticFields.GetObjectValue ("changeGeoCenterZoom.Lcom/autonavi/amap/mapcore/AbstractCameraUpdateMessage$Type;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage.Type']/field[@name='ChangeGeoCenterZoomTiltBearing']"
			[Register ("changeGeoCenterZoomTiltBearing")]
			public static global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type ChangeGeoCenterZoomTiltBearing {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type> (_members.StaticFields.GetObjectValue ("changeGeoCenterZoomTiltBearing.Lcom/autonavi/amap/mapcore/AbstractCameraUpdateMessage$Type;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage.Type']/field[@name='ChangeTilt']"
			[Register ("changeTilt")]
			public static global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type ChangeTilt {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type> (_members.StaticFields.GetObjectValue ("changeTilt.Lcom/autonavi/amap/mapcore/AbstractCameraUpdateMessage$Type;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage.Type']/field[@name='NewCameraPosition']"
			[Register ("newCameraPosition")]
			public static global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type NewCameraPosition {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type> (_members.StaticFields.GetObjectValue ("newCameraPosition.Lcom/autonavi/amap/mapcore/AbstractCameraUpdateMessage$Type;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage.Type']/field[@name='NewLatLngBounds']"
			[Register ("newLatLngBounds")]
			public static global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type NewLatLngBounds {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type> (_members.StaticFields.GetObjectValue ("newLatLngBounds.Lcom/autonavi/amap/mapcore/AbstractCameraUpdateMessage$Type;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage.Type']/field[@name='NewLatLngBoundsWithSize']"
			[Register ("newLatLngBoundsWithSize")]
			public static global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type NewLatLngBoundsWithSize {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type> (_members.StaticFields.GetObjectValue ("newLatLngBoundsWithSize.Lcom/autonavi/amap/mapcore/AbstractCameraUpdateMessage$Type;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage.Type']/field[@name='None']"
			[Register ("none")]
			public static global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type None {
				get {
					// none is an ordinary constant of the Java enum. A NowType holding this
					// constant is a different value from a NowType holding a Java null.
					return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type> (_members.StaticFields.GetObjectValue ("none.Lcom/autonavi/amap/mapcore/AbstractCameraUpdateMessage$Type;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage.Type']/field[@name='ScrollBy']"
			[Register ("scrollBy")]
			public static global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type ScrollBy {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type> (_members.StaticFields.GetObjectValue ("scrollBy.Lcom/autonavi/amap/mapcore/AbstractCameraUpdateMessage$Type;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage.Type']/field[@name='ZoomBy']"
			[Register ("zoomBy")]
			public static global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type ZoomBy {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type> (_members.StaticFields.GetObjectValue ("zoomBy.Lcom/autonavi/amap/mapcore/AbstractCameraUpdateMessage$Type;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage.Type']/field[@name='ZoomIn']"
			[Register ("zoomIn")]
			public static global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type ZoomIn {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type> (_members.StaticFields.GetObjectValue ("zoomIn.Lcom/autonavi/amap/mapcore/AbstractCameraUpdateMessage$Type;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage.Type']/field[@name='ZoomOut']"
			[Register ("zoomOut")]
			public static global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type ZoomOut {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type> (_members.StaticFields.GetObjectValue ("zoomOut.Lcom/autonavi/amap/mapcore/AbstractCameraUpdateMessage$Type;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage.Type']/field[@name='ZoomTo']"
			[Register ("zoomTo")]
			public static global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type ZoomTo {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type> (_members.StaticFields.GetObjectValue ("zoomTo.Lcom/autonavi/amap/mapcore/AbstractCameraUpdateMessage$Type;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal static new IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Type keeps its own _members table keyed to the $-named Java class, separate from the
			/// outer class's table, so its static fields are looked up on the enum class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/autonavi/amap/mapcore/AbstractCameraUpdateMessage$Type", typeof (Type));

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
			/// Internal, so only this assembly builds Type wrappers from Java handles. Other
			/// callers get constants through the static properties, ValueOf or Values.
			/// </summary>
			internal Type (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage.Type']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/autonavi/amap/mapcore/AbstractCameraUpdateMessage$Type;", "")]
			public static unsafe global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type ValueOf (string p0)
			{
				// NewString copies the C# string into a new Java string local reference. The
				// finally block frees it after the call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Java's enum valueOf matches the constant name exactly and is case-sensitive.
					// ValueOf("zoomIn") returns ZoomIn, while ValueOf("ZoomIn") finds no constant
					// and Java throws.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/autonavi/amap/mapcore/AbstractCameraUpdateMessage$Type;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore']/class[@name='AbstractCameraUpdateMessage.Type']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/autonavi/amap/mapcore/AbstractCameraUpdateMessage$Type;", "")]
			public static unsafe global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type[] Values ()
			{
				// values() returns a new Java array holding every constant in declaration order,
				// and the null argument list means it takes no arguments. GetArray builds a
				// managed Type[] from it, and TransferLocalRef releases the local array reference.
				return (global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/autonavi/amap/mapcore/AbstractCameraUpdateMessage$Type;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Autonavi.Amap.Mapcore.AbstractCameraUpdateMessage.Type));
			}
		}
	}
}
