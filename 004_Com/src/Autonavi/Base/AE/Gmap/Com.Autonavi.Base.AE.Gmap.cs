/*
 * Binds two Java classes of the map engine: GLMapState as a plain peer, and GLMapEngine with
 * wrappers for several of its Java methods. Each wrapper packs its arguments into a stack buffer
 * of JNI values and turns arrays and strings into Java local references. It then calls the Java
 * method by name and JNI signature through the peer members, and frees what it created in a
 * finally block. A byte array argument is copied back after the call, so changes the Java side
 * makes reach the caller.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Autonavi.Base.AE.Gmap {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.autonavi.base.ae.gmap']/class[@name='GLMapState']"
	[global::Android.Runtime.Register ("com/autonavi/base/ae/gmap/GLMapState", DoNotGenerateAcw=true)]
	public partial class GLMapState : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/autonavi/base/ae/gmap/GLMapState", typeof (GLMapState));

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

		protected GLMapState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}


	// GLMapEngine's peer members, the delegate fields its handlers use, and the members it lacks.
	// Metadata.xml XPath class reference: path="/api/package[@name='com.autonavi.base.ae.gmap']/class[@name='GLMapEngine']"
	[global::Android.Runtime.Register ("com/autonavi/base/ae/gmap/GLMapEngine", DoNotGenerateAcw=true)]
	public partial class GLMapEngine {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/autonavi/base/ae/gmap/GLMapEngine", typeof (GLMapEngine));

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

		protected GLMapEngine (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Static slots, one per Java method. The suffix spells the JNI parameter types, so
		/// cb_setLabelEnable_IZ matches setLabelEnable with signature (IZ)V, an int and a boolean.
		/// </summary>
		static Delegate cb_renderAMap;
		static Delegate cb_requireCharBitmap_III;
		static Delegate cb_requireCharsWidths_IarrayIII;
		static Delegate cb_requireMapData_IarrayB;
		static Delegate cb_requireMapDataAsyn_IarrayB;
		static Delegate cb_requireMapRender_III;
		static Delegate cb_requireMapResource_ILjava_lang_String_;
		static Delegate cb_setAllContentEnable_IZ;
		static Delegate cb_setBackgroundTexture_IarrayB;
		static Delegate cb_setBuildingEnable_IZ;
		static Delegate cb_setBuildingTextureEnable_IZ;
		static Delegate cb_setCustomStyleData_IarrayBarrayB;
		static Delegate cb_setCustomStyleTexture_IarrayB;
		static Delegate cb_setHighlightSubwayEnable_IZ;
		static Delegate cb_setIndoorBuildingToBeActive_ILjava_lang_String_ILjava_lang_String_;
		static Delegate cb_setIndoorEnable_IZ;
		static Delegate cb_setInternaltexture_IarrayBI;
		static Delegate cb_setLabelEnable_IZ;

		[Register ("OnIndoorBuildingActivity", "(I[B)V", "GetOnIndoorBuildingActivity_IarrayBHandler")]
		public virtual unsafe void OnIndoorBuildingActivity (int p0, byte[] p1)
		{
			// Makes a Java byte array holding a copy of p1's contents. The Java method works on
			// this copy, not on the managed array.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				// Two JNI argument slots on the stack, in the order of the signature (I[B)V: slot
				// 0 holds the int and slot 1 the array handle. The buffer lives only until the
				// method returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				// The key is the Java method name, a dot, then the JNI signature. It must match
				// the Java class or the lookup fails at call time.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("OnIndoorBuildingActivity.(I[B)V", this, __args);
			} finally {
				// Runs even if the Java call throws. When p1 is not null, the Java array's
				// contents are copied back. If p1 is {1, 2} and the Java method sets element 0 to
				// 9, p1 ends as {9, 2}. The local reference is then deleted so it does not pile up
				// in the JNI local reference table.
				if (p1 != null) {
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}
		}

		[Register ("cancelRequireMapData", "(Ljava/lang/Object;)V", "GetCancelRequireMapData_Ljava_lang_Object_Handler")]
		public virtual unsafe void CancelRequireMapData (global::Java.Lang.Object p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null argument reaches Java as a null reference (IntPtr.Zero). Otherwise the
				// object's JNI handle is passed.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("cancelRequireMapData.(Ljava/lang/Object;)V", this, __args);
			} finally {
				// Keeps p0 reachable until the Java call has finished, so the collector cannot
				// finalize it and release its handle while Java is still using it.
				global::System.GC.KeepAlive (p0);
			}
		}

		[Register ("generateRequestId", "()I", "GetGenerateRequestIdHandler")]
		public virtual unsafe int GenerateRequestId ()
		{
			return _members.InstanceMethods.InvokeVirtualInt32Method ("generateRequestId.()I", this, null);
		}

		[Register ("onMapRender", "(II)V", "GetOnMapRender_IIHandler")]
		public virtual unsafe void OnMapRender (int p0, int p1)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onMapRender.(II)V", this, __args);
		}

		[Register ("reloadMapResource", "(ILjava/lang/String;I)V", "GetReloadMapResource_ILjava_lang_String_IHandler")]
		public virtual unsafe void ReloadMapResource (int p0, string p1, int p2)
		{
			// Converts the managed string into a new Java string local reference, which the
			// finally block deletes even if the call throws.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("reloadMapResource.(ILjava/lang/String;I)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		[Register ("setLabelEnable", "(IZ)V", "GetSetLabelEnable_IZHandler")]
		public virtual unsafe void SetLabelEnable (int p0, bool p1)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setLabelEnable.(IZ)V", this, __args);
		}
	}
}
