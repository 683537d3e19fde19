/*
 * Exposes a Java map-style options object to managed code, so callers can create it, read its
 * enable flag, style id, three paths and three byte arrays, and set each of them. Calls from
 * managed code go out through public virtual members. Each one names its Java method by a
 * "name.signature" string, invokes it through the shared static _members table, and converts the
 * JNI result into a bool, string, byte array or wrapper. Calls from Java come in through static n_
 * methods. Their delegates are built lazily by the Get...Handler methods named in each Register
 * attribute and cached in the cb_ fields, so that Java can reach managed overrides. Every setter
 * returns the object the Java setter returns, wrapped as a CustomMapStyleOptions.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Maps.Model {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='CustomMapStyleOptions']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/CustomMapStyleOptions", DoNotGenerateAcw=true)]
	public class CustomMapStyleOptions : global::Java.Lang.Object {
		/// <summary>
		/// Member table for the Java class named here. Every outgoing call below looks up its
		/// method in InstanceMethods by an id string, and the class handle and managed type
		/// reported below are read from this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/CustomMapStyleOptions", typeof (CustomMapStyleOptions));
		/// <summary>
		/// One cached callback delegate per Java method, null until its own Get...Handler runs for
		/// the first time. After that, each field is reused on later requests.
		/// </summary>
		static Delegate cb_isEnable;
		static Delegate cb_getStyleDataPath;
		static Delegate cb_getStyleExtraPath;
		static Delegate cb_getStyleId;
		static Delegate cb_getStyleTexturePath;
		static Delegate cb_getStyleData;
		static Delegate cb_getStyleExtraData;
		static Delegate cb_getStyleTextureData;
		static Delegate cb_setEnable_Z;
		static Delegate cb_setStyleData_arrayB;
		static Delegate cb_setStyleDataPath_Ljava_lang_String_;
		static Delegate cb_setStyleExtraData_arrayB;
		static Delegate cb_setStyleExtraPath_Ljava_lang_String_;
		static Delegate cb_setStyleId_Ljava_lang_String_;
		static Delegate cb_setStyleTextureData_arrayB;
		static Delegate cb_setStyleTexturePath_Ljava_lang_String_;
		/// <summary>
		/// Hides the base member of the same name and returns this Java class's JNI handle from
		/// _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base Java.Lang.Object this class's member table instead of the base class's
		/// table.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType below, reports to the base Java.Lang.Object the Java class
		/// and managed type that this wrapper binds.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. transfer says whether this wrapper takes over
		/// the given reference.
		/// </summary>
		protected CustomMapStyleOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='CustomMapStyleOptions']/constructor[@name='CustomMapStyleOptions' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe CustomMapStyleOptions () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java instance is already attached, so creating a second
			// one is skipped.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// Passes the runtime type rather than this class, so that for a managed subclass
				// the Java object is created for that subclass; "()V" selects the no-argument
				// constructor.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				// The handle is attached before FinishCreateInstance completes construction, so
				// callbacks into n_ methods during construction can find this managed object.
				// TransferLocalRef gives the wrapper ownership of the local reference.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}


		/// <summary>
		/// Connector named in the Register attribute on IsEnable. It builds the delegate around
		/// n_IsEnable once, with the _JniMarshal_PP_Z shape (env and this in, boolean out), and
		/// caches it so later requests get the same delegate.
		/// </summary>
		static Delegate GetIsEnableHandler ()
		{
			if (cb_isEnable == null)
				cb_isEnable = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsEnable);
			return cb_isEnable;
		}

		/// <summary>
		/// Entry point when Java calls isEnable on an object backed by managed code. It finds the
		/// managed wrapper for native__this with DoNotTransfer, because the JNI caller still owns
		/// that reference. It then reads IsEnable, so a managed override supplies the answer.
		/// </summary>
		static bool n_IsEnable (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsEnable;
		}

		public virtual unsafe bool IsEnable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='CustomMapStyleOptions']/method[@name='isEnable' and count(parameter)=0]"
			[Register ("isEnable", "()Z", "GetIsEnableHandler")]
			get {
				// Lookup key in _members: the Java name, a dot, then the JNI signature. "()Z"
				// means no arguments and a boolean result.
				const string __id = "isEnable.()Z";
				try {
					// Calls isEnable on this object's Java peer with no arguments (null argument
					// pointer) and returns the JNI boolean as a bool.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Same lazy-cache pattern as the IsEnable connector. _JniMarshal_PP_L marks a callback
		/// that takes env and this and returns an object reference.
		/// </summary>
		static Delegate GetGetStyleDataPathHandler ()
		{
			if (cb_getStyleDataPath == null)
				cb_getStyleDataPath = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetStyleDataPath);
			return cb_getStyleDataPath;
		}

		/// <summary>
		/// Hands StyleDataPath back to Java as a Java string reference made by NewString, which
		/// becomes the JNI caller's result.
		/// </summary>
		static IntPtr n_GetStyleDataPath (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.StyleDataPath);
		}

		public virtual unsafe string StyleDataPath {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='CustomMapStyleOptions']/method[@name='getStyleDataPath' and count(parameter)=0]"
			[Register ("getStyleDataPath", "()Ljava/lang/String;", "GetGetStyleDataPathHandler")]
			get {
				// "()Ljava/lang/String;" is a method with no arguments that returns
				// java.lang.String.
				const string __id = "getStyleDataPath.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetString converts the returned Java string to a managed string. Under
					// TransferLocalRef it takes over the local reference, so the reference is
					// released rather than left open in the JNI frame.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetStyleExtraPathHandler ()
		{
			if (cb_getStyleExtraPath == null)
				cb_getStyleExtraPath = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetStyleExtraPath);
			return cb_getStyleExtraPath;
		}

		/// <summary>
		/// Same conversion as n_GetStyleDataPath, applied to the extra path value.
		/// </summary>
		static IntPtr n_GetStyleExtraPath (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.StyleExtraPath);
		}

		public virtual unsafe string StyleExtraPath {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='CustomMapStyleOptions']/method[@name='getStyleExtraPath' and count(parameter)=0]"
			[Register ("getStyleExtraPath", "()Ljava/lang/String;", "GetGetStyleExtraPathHandler")]
			get {
				const string __id = "getStyleExtraPath.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Result handling matches StyleDataPath: the string's local reference is taken
					// over and released after conversion.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetStyleIdHandler ()
		{
			if (cb_getStyleId == null)
				cb_getStyleId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetStyleId);
			return cb_getStyleId;
		}

		/// <summary>
		/// Returns the managed StyleId, including any override, to Java as a new Java string.
		/// </summary>
		static IntPtr n_GetStyleId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.StyleId);
		}

		public virtual unsafe string StyleId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='CustomMapStyleOptions']/method[@name='getStyleId' and count(parameter)=0]"
			[Register ("getStyleId", "()Ljava/lang/String;", "GetGetStyleIdHandler")]
			get {
				const string __id = "getStyleId.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Converts the Java style id string and releases its local reference.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetStyleTexturePathHandler ()
		{
			if (cb_getStyleTexturePath == null)
				cb_getStyleTexturePath = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetStyleTexturePath);
			return cb_getStyleTexturePath;
		}

		/// <summary>
		/// Same string path as the other path callbacks, for the texture path.
		/// </summary>
		static IntPtr n_GetStyleTexturePath (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.StyleTexturePath);
		}

		public virtual unsafe string StyleTexturePath {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='CustomMapStyleOptions']/method[@name='getStyleTexturePath' and count(parameter)=0]"
			[Register ("getStyleTexturePath", "()Ljava/lang/String;", "GetGetStyleTexturePathHandler")]
			get {
				const string __id = "getStyleTexturePath.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Converts the texture path returned by Java and takes over its local
					// reference.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetStyleDataHandler ()
		{
			if (cb_getStyleData == null)
				cb_getStyleData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetStyleData);
			return cb_getStyleData;
		}

		/// <summary>
		/// NewArray builds a Java byte[] from the managed array that GetStyleData returns, so an
		/// override's data reaches the Java caller.
		/// </summary>
		static IntPtr n_GetStyleData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetStyleData ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='CustomMapStyleOptions']/method[@name='getStyleData' and count(parameter)=0]"
		[Register ("getStyleData", "()[B", "GetGetStyleDataHandler")]
		public virtual unsafe byte[] GetStyleData ()
		{
			// "()[B" is a method with no arguments that returns byte[].
			const string __id = "getStyleData.()[B";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetArray with element type byte turns the returned Java byte[] into a managed
				// byte[] and takes over the local reference. The cast is needed because GetArray
				// returns a general Array.
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
			}
		}

		static Delegate GetGetStyleExtraDataHandler ()
		{
			if (cb_getStyleExtraData == null)
				cb_getStyleExtraData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetStyleExtraData);
			return cb_getStyleExtraData;
		}

		static IntPtr n_GetStyleExtraData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same array path as n_GetStyleData, for the extra data.
			return JNIEnv.NewArray (__this.GetStyleExtraData ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='CustomMapStyleOptions']/method[@name='getStyleExtraData' and count(parameter)=0]"
		[Register ("getStyleExtraData", "()[B", "GetGetStyleExtraDataHandler")]
		public virtual unsafe byte[] GetStyleExtraData ()
		{
			const string __id = "getStyleExtraData.()[B";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Converts the extra data array exactly as GetStyleData does.
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
			}
		}

		static Delegate GetGetStyleTextureDataHandler ()
		{
			if (cb_getStyleTextureData == null)
				cb_getStyleTextureData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetStyleTextureData);
			return cb_getStyleTextureData;
		}

		static IntPtr n_GetStyleTextureData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same array path as n_GetStyleData, for the texture data.
			return JNIEnv.NewArray (__this.GetStyleTextureData ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='CustomMapStyleOptions']/method[@name='getStyleTextureData' and count(parameter)=0]"
		[Register ("getStyleTextureData", "()[B", "GetGetStyleTextureDataHandler")]
		public virtual unsafe byte[] GetStyleTextureData ()
		{
			const string __id = "getStyleTextureData.()[B";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Converts the texture data array exactly as GetStyleData does.
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
			}
		}

		/// <summary>
		/// _JniMarshal_PPZ_L marks a callback that takes env, this and one boolean, and returns an
		/// object reference.
		/// </summary>
		static Delegate GetSetEnable_ZHandler ()
		{
			if (cb_setEnable_Z == null)
				cb_setEnable_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetEnable_Z);
			return cb_setEnable_Z;
		}

		/// <summary>
		/// Calls the managed SetEnable with the flag Java passed. It turns the returned wrapper
		/// into a local JNI reference, which is what the Java caller receives.
		/// </summary>
		static IntPtr n_SetEnable_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetEnable (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='CustomMapStyleOptions']/method[@name='setEnable' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setEnable", "(Z)Lcom/amap/api/maps/model/CustomMapStyleOptions;", "GetSetEnable_ZHandler")]
		public virtual unsafe global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions SetEnable (bool p0)
		{
			// "(Z)L...;" takes one boolean and returns a CustomMapStyleOptions.
			const string __id = "setEnable.(Z)Lcom/amap/api/maps/model/CustomMapStyleOptions;";
			// A single argument slot on the stack. It lives only for this call, which is all
			// InvokeVirtualObjectMethod needs.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// GetObject takes the returned local reference and yields a managed wrapper, or an
				// existing one, for the object Java returned. That lets calls chain, such as
				// SetEnable(true).SetStyleId(id).
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// _JniMarshal_PPL_L marks a callback that takes env, this and one object reference, and
		/// returns an object reference.
		/// </summary>
		static Delegate GetSetStyleData_arrayBHandler ()
		{
			if (cb_setStyleData_arrayB == null)
				cb_setStyleData_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetStyleData_arrayB);
			return cb_setStyleData_arrayB;
		}

		/// <summary>
		/// Entry point from Java for setStyleData. It reads the caller's byte[] into a managed
		/// array without taking the caller's reference, then calls the possibly overridden
		/// SetStyleData. Afterwards it writes the managed array back into the Java array, so
		/// changes an override made to p0 reach the Java caller. The return handle is created
		/// before that write-back.
		/// </summary>
		static IntPtr n_SetStyleData_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			 byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetStyleData (p0));
			// The write-back happens only when a managed array was obtained.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='CustomMapStyleOptions']/method[@name='setStyleData' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("setStyleData", "([B)Lcom/amap/api/maps/model/CustomMapStyleOptions;", "GetSetStyleData_arrayBHandler")]
		public virtual unsafe global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions SetStyleData (byte[] p0)
		{
			// "([B)L...;" takes one byte[] and returns a CustomMapStyleOptions.
			const string __id = "setStyleData.([B)Lcom/amap/api/maps/model/CustomMapStyleOptions;";
			// Creates a Java byte[] with p0's contents. For example, a managed {1,2,3,4} becomes a
			// Java byte[4] holding the same four values, passed as the only argument.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs whether the Java call returned or threw. It first copies the Java array
				// back into p0, so p0 shows any change the Java setter made, and only then deletes
				// the local reference, because the copy still needs it. When p0 is null, both
				// steps are skipped.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				// Keeps p0 reachable until the call and the copy-back have finished.
				GC.KeepAlive (p0);
			}
		}

		static Delegate GetSetStyleDataPath_Ljava_lang_String_Handler ()
		{
			if (cb_setStyleDataPath_Ljava_lang_String_ == null)
				cb_setStyleDataPath_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetStyleDataPath_Ljava_lang_String_);
			return cb_setStyleDataPath_Ljava_lang_String_;
		}

		static IntPtr n_SetStyleDataPath_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the incoming Java string without taking the caller's reference. Strings
			// cannot be changed, so unlike the array callbacks nothing is written back.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetStyleDataPath (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='CustomMapStyleOptions']/method[@name='setStyleDataPath' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setStyleDataPath", "(Ljava/lang/String;)Lcom/amap/api/maps/model/CustomMapStyleOptions;", "GetSetStyleDataPath_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions SetStyleDataPath (string p0)
		{
			const string __id = "setStyleDataPath.(Ljava/lang/String;)Lcom/amap/api/maps/model/CustomMapStyleOptions;";
			// Creates a Java string local reference for p0 to pass as the single argument.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Released in finally on both normal return and exception. There is no copy-back
				// step, unlike the byte-array setters.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetSetStyleExtraData_arrayBHandler ()
		{
			if (cb_setStyleExtraData_arrayB == null)
				cb_setStyleExtraData_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetStyleExtraData_arrayB);
			return cb_setStyleExtraData_arrayB;
		}

		static IntPtr n_SetStyleExtraData_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			 // Same read, call and write-back sequence as n_SetStyleData_arrayB, for the extra
			 // data.
			 byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetStyleExtraData (p0));
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='CustomMapStyleOptions']/method[@name='setStyleExtraData' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("setStyleExtraData", "([B)Lcom/amap/api/maps/model/CustomMapStyleOptions;", "GetSetStyleExtraData_arrayBHandler")]
		public virtual unsafe global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions SetStyleExtraData (byte[] p0)
		{
			const string __id = "setStyleExtraData.([B)Lcom/amap/api/maps/model/CustomMapStyleOptions;";
			// Creates the Java byte[] for the extra data, as SetStyleData does.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Copies back into p0 and then frees the reference, in that order, only when p0 is
				// non-null.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				GC.KeepAlive (p0);
			}
		}

		static Delegate GetSetStyleExtraPath_Ljava_lang_String_Handler ()
		{
			if (cb_setStyleExtraPath_Ljava_lang_String_ == null)
				cb_setStyleExtraPath_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetStyleExtraPath_Ljava_lang_String_);
			return cb_setStyleExtraPath_Ljava_lang_String_;
		}

		static IntPtr n_SetStyleExtraPath_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same string conversion as the style data path callback, for the extra path.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetStyleExtraPath (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='CustomMapStyleOptions']/method[@name='setStyleExtraPath' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setStyleExtraPath", "(Ljava/lang/String;)Lcom/amap/api/maps/model/CustomMapStyleOptions;", "GetSetStyleExtraPath_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions SetStyleExtraPath (string p0)
		{
			const string __id = "setStyleExtraPath.(Ljava/lang/String;)Lcom/amap/api/maps/model/CustomMapStyleOptions;";
			// Creates the Java string for the extra path argument.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the argument string whether the Java setter succeeded or threw.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetSetStyleId_Ljava_lang_String_Handler ()
		{
			if (cb_setStyleId_Ljava_lang_String_ == null)
				cb_setStyleId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetStyleId_Ljava_lang_String_);
			return cb_setStyleId_Ljava_lang_String_;
		}

		static IntPtr n_SetStyleId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the style id Java passed and forwards it to the managed SetStyleId.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetStyleId (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='CustomMapStyleOptions']/method[@name='setStyleId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setStyleId", "(Ljava/lang/String;)Lcom/amap/api/maps/model/CustomMapStyleOptions;", "GetSetStyleId_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions SetStyleId (string p0)
		{
			const string __id = "setStyleId.(Ljava/lang/String;)Lcom/amap/api/maps/model/CustomMapStyleOptions;";
			// Creates the Java string for the style id argument.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the argument string after the call, on every exit path.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetSetStyleTextureData_arrayBHandler ()
		{
			if (cb_setStyleTextureData_arrayB == null)
				cb_setStyleTextureData_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetStyleTextureData_arrayB);
			return cb_setStyleTextureData_arrayB;
		}

		static IntPtr n_SetStyleTextureData_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			 // Same read, call and write-back sequence as n_SetStyleData_arrayB, for the texture
			 // data.
			 byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetStyleTextureData (p0));
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='CustomMapStyleOptions']/method[@name='setStyleTextureData' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("setStyleTextureData", "([B)Lcom/amap/api/maps/model/CustomMapStyleOptions;", "GetSetStyleTextureData_arrayBHandler")]
		public virtual unsafe global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions SetStyleTextureData (byte[] p0)
		{
			const string __id = "setStyleTextureData.([B)Lcom/amap/api/maps/model/CustomMapStyleOptions;";
			// Creates the Java byte[] for the texture data, as SetStyleData does.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Copies the texture bytes back into p0 before deleting the reference the copy
				// reads from.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				GC.KeepAlive (p0);
			}
		}

		static Delegate GetSetStyleTexturePath_Ljava_lang_String_Handler ()
		{
			if (cb_setStyleTexturePath_Ljava_lang_String_ == null)
				cb_setStyleTexturePath_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetStyleTexturePath_Ljava_lang_String_);
			return cb_setStyleTexturePath_Ljava_lang_String_;
		}

		static IntPtr n_SetStyleTexturePath_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the texture path Java passed and forwards it to the managed
			// SetStyleTexturePath.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetStyleTexturePath (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='CustomMapStyleOptions']/method[@name='setStyleTexturePath' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setStyleTexturePath", "(Ljava/lang/String;)Lcom/amap/api/maps/model/CustomMapStyleOptions;", "GetSetStyleTexturePath_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions SetStyleTexturePath (string p0)
		{
			const string __id = "setStyleTexturePath.(Ljava/lang/String;)Lcom/amap/api/maps/model/CustomMapStyleOptions;";
			// Creates the Java string for the texture path argument.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.CustomMapStyleOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the argument string on return or on exception.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}
}
