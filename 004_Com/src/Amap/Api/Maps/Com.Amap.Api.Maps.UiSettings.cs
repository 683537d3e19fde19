/*
 * Wraps a Java object that holds a map's UI and gesture switches, and exposes each getter/setter
 * pair as a C# property. All properties route through four private helpers, which call the Java
 * method named by a "name.signature" key nonvirtually on this instance. Bool keys end in Z, int
 * keys in I, and setters return V for void. Nothing is cached on the managed side, so each read is
 * a fresh call into Java and each write is passed on at once.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Maps {
	[Register("com/amap/api/maps/UiSettings", DoNotGenerateAcw = true)]
	public sealed class UiSettings : Java.Lang.Object {
		/// <summary>
		/// Member IDs are cached here per key string, so each Java method is looked up once per
		/// type.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers("com/amap/api/maps/UiSettings", typeof(UiSettings));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; internal, so only code in this assembly can bind one this
		/// way.
		/// </summary>
		internal UiSettings(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
		}

		[Register(".ctor", "(Lcom/autonavi/amap/mapcore/interfaces/IUiSettings;)V", "")]
		public unsafe UiSettings(Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettings p0) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
			if (Handle != IntPtr.Zero)
				return;
			const string id = "(Lcom/autonavi/amap/mapcore/interfaces/IUiSettings;)V";
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				// The interface parameter is cast to Java.Lang.Object to reach its Handle; an
				// implementation that is not a Java object throws InvalidCastException.
				args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
				JniObjectReference created = _members.InstanceMethods.StartCreateInstance(id, GetType(), args);
				SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance(id, this, args);
			} finally {
				GC.KeepAlive(p0);
			}
		}

		/// <summary>
		/// The id must be the Java method name, a dot and its exact JNI signature, such as
		/// "isCompassEnabled.()Z"; a wrong key compiles but fails on first use.
		/// </summary>
		private unsafe bool GetBoolean(string id) {
			return _members.InstanceMethods.InvokeNonvirtualBooleanMethod(id, this, null);
		}

		private unsafe void SetBoolean(string id, bool value) {
			// One-slot argument block on the stack; JniArgumentValue converts the bool to a JNI
			// boolean.
			JniArgumentValue* args = stackalloc JniArgumentValue[1];
			args[0] = new JniArgumentValue(value);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod(id, this, args);
		}

		/// <summary>
		/// Reads a Java int through a getter key ending in ()I, such as "getZoomPosition.()I".
		/// </summary>
		private unsafe int GetInt32(string id) {
			return _members.InstanceMethods.InvokeNonvirtualInt32Method(id, this, null);
		}

		/// <summary>
		/// Same as SetBoolean, but for an int argument, so the key must end in (I)V.
		/// </summary>
		private unsafe void SetInt32(string id, int value) {
			JniArgumentValue* args = stackalloc JniArgumentValue[1];
			args[0] = new JniArgumentValue(value);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod(id, this, args);
		}

		public bool CompassEnabled {
			[Register("isCompassEnabled", "()Z", "")]
			get { return GetBoolean("isCompassEnabled.()Z"); }
			[Register("setCompassEnabled", "(Z)V", "")]
			set { SetBoolean("setCompassEnabled.(Z)V", value); }
		}

		public bool GestureScaleByMapCenter {
			[Register("isGestureScaleByMapCenter", "()Z", "")]
			get { return GetBoolean("isGestureScaleByMapCenter.()Z"); }
			[Register("setGestureScaleByMapCenter", "(Z)V", "")]
			set { SetBoolean("setGestureScaleByMapCenter.(Z)V", value); }
		}

		public bool IndoorSwitchEnabled {
			[Register("isIndoorSwitchEnabled", "()Z", "")]
			get { return GetBoolean("isIndoorSwitchEnabled.()Z"); }
			[Register("setIndoorSwitchEnabled", "(Z)V", "")]
			set { SetBoolean("setIndoorSwitchEnabled.(Z)V", value); }
		}

		/// <summary>
		/// LogoPosition and ZoomPosition pass raw Java ints through unchanged; their valid values
		/// are not checked here.
		/// </summary>
		public int LogoPosition {
			[Register("getLogoPosition", "()I", "")]
			get { return GetInt32("getLogoPosition.()I"); }
			[Register("setLogoPosition", "(I)V", "")]
			set { SetInt32("setLogoPosition.(I)V", value); }
		}

		public bool MyLocationButtonEnabled {
			[Register("isMyLocationButtonEnabled", "()Z", "")]
			get { return GetBoolean("isMyLocationButtonEnabled.()Z"); }
			[Register("setMyLocationButtonEnabled", "(Z)V", "")]
			set { SetBoolean("setMyLocationButtonEnabled.(Z)V", value); }
		}

		public bool RotateGesturesEnabled {
			[Register("isRotateGesturesEnabled", "()Z", "")]
			get { return GetBoolean("isRotateGesturesEnabled.()Z"); }
			[Register("setRotateGesturesEnabled", "(Z)V", "")]
			set { SetBoolean("setRotateGesturesEnabled.(Z)V", value); }
		}

		public bool ScaleControlsEnabled {
			[Register("isScaleControlsEnabled", "()Z", "")]
			get { return GetBoolean("isScaleControlsEnabled.()Z"); }
			[Register("setScaleControlsEnabled", "(Z)V", "")]
			set { SetBoolean("setScaleControlsEnabled.(Z)V", value); }
		}

		public bool ScrollGesturesEnabled {
			[Register("isScrollGesturesEnabled", "()Z", "")]
			get { return GetBoolean("isScrollGesturesEnabled.()Z"); }
			[Register("setScrollGesturesEnabled", "(Z)V", "")]
			set { SetBoolean("setScrollGesturesEnabled.(Z)V", value); }
		}

		public bool TiltGesturesEnabled {
			[Register("isTiltGesturesEnabled", "()Z", "")]
			get { return GetBoolean("isTiltGesturesEnabled.()Z"); }
			[Register("setTiltGesturesEnabled", "(Z)V", "")]
			set { SetBoolean("setTiltGesturesEnabled.(Z)V", value); }
		}

		public bool ZoomControlsEnabled {
			[Register("isZoomControlsEnabled", "()Z", "")]
			get { return GetBoolean("isZoomControlsEnabled.()Z"); }
			[Register("setZoomControlsEnabled", "(Z)V", "")]
			set { SetBoolean("setZoomControlsEnabled.(Z)V", value); }
		}

		public bool ZoomGesturesEnabled {
			[Register("isZoomGesturesEnabled", "()Z", "")]
			get { return GetBoolean("isZoomGesturesEnabled.()Z"); }
			[Register("setZoomGesturesEnabled", "(Z)V", "")]
			set { SetBoolean("setZoomGesturesEnabled.(Z)V", value); }
		}

		public int ZoomPosition {
			[Register("getZoomPosition", "()I", "")]
			get { return GetInt32("getZoomPosition.()I"); }
			[Register("setZoomPosition", "(I)V", "")]
			set { SetInt32("setZoomPosition.(I)V", value); }
		}

		/// <summary>
		/// The Java method returns a float, hence InvokeNonvirtualSingleMethod; p0 is passed as its
		/// only int argument.
		/// </summary>
		[Register("getLogoMarginRate", "(I)F", "")]
		public unsafe float GetLogoMarginRate(int p0) {
			JniArgumentValue* args = stackalloc JniArgumentValue[1];
			args[0] = new JniArgumentValue(p0);
			return _members.InstanceMethods.InvokeNonvirtualSingleMethod("getLogoMarginRate.(I)F", this, args);
		}

		/// <summary>
		/// No getter is bound, so this is a method rather than a property; it reuses SetBoolean
		/// with its own key.
		/// </summary>
		[Register("setAllGesturesEnabled", "(Z)V", "")]
		public void SetAllGesturesEnabled(bool p0) {
			SetBoolean("setAllGesturesEnabled.(Z)V", p0);
		}

		[Register("setLogoBottomMargin", "(I)V", "")]
		public void SetLogoBottomMargin(int p0) {
			SetInt32("setLogoBottomMargin.(I)V", p0);
		}

		/// <summary>
		/// Private, unlike its neighbours, so this switch cannot be set from outside this class.
		/// </summary>
		[Register("setLogoEnable", "(Z)V", "")]
		private void SetLogoEnable(bool p0) {
			SetBoolean("setLogoEnable.(Z)V", p0);
		}

		[Register("setLogoLeftMargin", "(I)V", "")]
		public void SetLogoLeftMargin(int p0) {
			SetInt32("setLogoLeftMargin.(I)V", p0);
		}

		[Register("setLogoMarginRate", "(IF)V", "")]
		public unsafe void SetLogoMarginRate(int p0, float p1) {
			// Argument order must match "(IF)V": slot 0 holds the int p0 and slot 1 the float p1;
			// swapping them would send values of the wrong JNI type.
			JniArgumentValue* args = stackalloc JniArgumentValue[2];
			args[0] = new JniArgumentValue(p0);
			args[1] = new JniArgumentValue(p1);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod("setLogoMarginRate.(IF)V", this, args);
		}

		[Register("setZoomInByScreenCenter", "(Z)V", "")]
		public void SetZoomInByScreenCenter(bool p0) {
			// Same boolean setter path; only the key string selects which Java method runs.
			SetBoolean("setZoomInByScreenCenter.(Z)V", p0);
		}
	}
}
