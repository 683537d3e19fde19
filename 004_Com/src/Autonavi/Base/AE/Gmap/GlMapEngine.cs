/*
 * Lets managed code and the Java runtime call each other's map-engine methods over JNI. Each Java
 * method here has up to three parts: a public virtual wrapper that packs its arguments into a
 * JniArgumentValue block and invokes the Java method through _members; a static handler getter
 * that caches a delegate in a cb_ field; and a static n_ callback that Java reaches through that
 * delegate, which looks up the managed GLMapEngine for the Java instance and calls the virtual
 * wrapper. Strings and arrays are copied into JNI local references for each call and released
 * afterwards. Arrays are copied back after the call, so changes made on either side reach the
 * caller.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Autonavi.Base.Amap.Mapcore;
using static Com.Autonavi.Base.Amap.Mapcore.Maploader.NetworkState;

namespace Com.Autonavi.Base.AE.Gmap
{
	public partial class GLMapEngine : global::Java.Lang.Object, global::Com.Autonavi.Base.Amap.Mapcore.IAMapEngineCallback, global::Com.Autonavi.Base.Amap.Mapcore.Maploader.NetworkState.INetworkChangeListener
	{
		[Register("removeNativeOverlay", "(ILjava/lang/String;)V", "GetRemoveNativeOverlay_ILjava_lang_String_Handler")]
		public virtual unsafe void RemoveNativeOverlay(int p0, string p1)
		{
			// The string is copied into a new Java string whose local reference this method owns
			// and must release.
			IntPtr native_p1 = JNIEnv.NewString(p1);
			try {
				// The argument block lives on the stack, with one slot per parameter in the order
				// of the JNI signature; a wrong count or order would pass values to the wrong Java
				// parameters.
				JniArgumentValue* args = stackalloc JniArgumentValue[2];
				args[0] = new JniArgumentValue(p0);
				args[1] = new JniArgumentValue(native_p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod("removeNativeOverlay.(ILjava/lang/String;)V", this, args);
			} finally {
				// Releasing in finally frees the local reference even when the Java call throws,
				// so repeated calls do not fill the JNI local reference table.
				JNIEnv.DeleteLocalRef(native_p1);
			}
		}

		/// <summary>
		/// The delegate is created on first request and kept in the static field, so later lookups
		/// reuse the same instance and it stays reachable while Java can still call it.
		/// </summary>
		static Delegate GetRenderAMapHandler()
		{
			if (cb_renderAMap == null)
				cb_renderAMap = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_RenderAMap));
			return cb_renderAMap;
		}

		/// <summary>
		/// Java enters here when renderAMap runs on an instance that has a managed counterpart; the
		/// call is passed on to the virtual RenderAMap, so a subclass override runs.
		/// </summary>
		static void n_RenderAMap(IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the incoming reference owned by the JVM, so looking up the
			// managed object does not release it.
			global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).RenderAMap();
		}

		[Register("renderAMap", "()V", "GetRenderAMapHandler")]
		public virtual unsafe void RenderAMap()
		{
			// The method takes no parameters, so null is passed in place of an argument block.
			_members.InstanceMethods.InvokeVirtualVoidMethod("renderAMap.()V", this, null);
		}

		static Delegate GetRequireCharBitmap_IIIHandler()
		{
			if (cb_requireCharBitmap_III == null)
				cb_requireCharBitmap_III = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPIII_L(n_RequireCharBitmap_III));
			return cb_requireCharBitmap_III;
		}

		/// <summary>
		/// The managed result is copied into a new Java byte array whose handle goes back to Java
		/// as the return value.
		/// </summary>
		static IntPtr n_RequireCharBitmap_III(IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
		{
			var engine = global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray(engine.RequireCharBitmap(p0, p1, p2));
		}

		/// <summary>
		/// The signature (III)[B means three ints in and a byte array out.
		/// </summary>
		[Register("requireCharBitmap", "(III)[B", "GetRequireCharBitmap_IIIHandler")]
		public virtual unsafe byte[] RequireCharBitmap(int p0, int p1, int p2)
		{
			JniArgumentValue* args = stackalloc JniArgumentValue[3];
			args[0] = new JniArgumentValue(p0);
			args[1] = new JniArgumentValue(p1);
			args[2] = new JniArgumentValue(p2);
			var result = _members.InstanceMethods.InvokeVirtualObjectMethod("requireCharBitmap.(III)[B", this, args);
			// TransferLocalRef hands the returned local reference to GetArray, which copies the
			// elements into a managed byte[] and releases the reference, so nothing more is freed
			// here.
			return (byte[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(byte));
		}

		static Delegate GetRequireCharsWidths_IarrayIIIHandler()
		{
			if (cb_requireCharsWidths_IarrayIII == null)
				cb_requireCharsWidths_IarrayIII = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPILII_L(n_RequireCharsWidths_IarrayIII));
			return cb_requireCharsWidths_IarrayIII;
		}

		/// <summary>
		/// The int array arrives as a Java handle and is used as an in-out parameter: it is copied
		/// into a managed array, passed to the override, and then copied back.
		/// </summary>
		static IntPtr n_RequireCharsWidths_IarrayIII(IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, int p2, int p3)
		{
			var engine = global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray copies the Java elements into a new managed int[]; later writes to it do
			// not reach Java on their own.
			var p1 = (int[])JNIEnv.GetArray(native_p1, JniHandleOwnership.DoNotTransfer, typeof(int));
			IntPtr result = JNIEnv.NewArray(engine.RequireCharsWidths(p0, p1, p2, p3));
			// Copying back after the call lets Java see any widths the override wrote into p1; a
			// null array has nothing to copy back.
			if (p1 != null)
				JNIEnv.CopyArray(p1, native_p1);
			return result;
		}

		/// <summary>
		/// The Java signature (I[III)[B takes an int array between the ints and returns a byte
		/// array, so p1 can be read and also filled by the Java side.
		/// </summary>
		[Register("requireCharsWidths", "(I[III)[B", "GetRequireCharsWidths_IarrayIIIHandler")]
		public virtual unsafe byte[] RequireCharsWidths(int p0, int[] p1, int p2, int p3)
		{
			// The managed int[] is copied into a new Java array; the copy is what Java reads and
			// writes during the call.
			IntPtr native_p1 = JNIEnv.NewArray(p1);
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue[4];
				args[0] = new JniArgumentValue(p0);
				args[1] = new JniArgumentValue(native_p1);
				args[2] = new JniArgumentValue(p2);
				args[3] = new JniArgumentValue(p3);
				var result = _members.InstanceMethods.InvokeVirtualObjectMethod("requireCharsWidths.(I[III)[B", this, args);
				// The return value is read before finally runs, so the copy-back of p1 happens
				// after the result array has been built.
				return (byte[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(byte));
			} finally {
				// When p1 is null no Java array is copied back or deleted; otherwise the Java
				// array's current contents are copied into p1 and then its local reference is
				// freed.
				if (p1 != null) {
					JNIEnv.CopyArray(native_p1, p1);
					JNIEnv.DeleteLocalRef(native_p1);
				}
				// KeepAlive stops the managed array from being collected before the copy-back in
				// this block completes.
				GC.KeepAlive(p1);
			}
		}

		static Delegate GetRequireMapData_IarrayBHandler()
		{
			if (cb_requireMapData_IarrayB == null)
				cb_requireMapData_IarrayB = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPIL_V(n_RequireMapData_IarrayB));
			return cb_requireMapData_IarrayB;
		}

		/// <summary>
		/// Java hands in a byte array that the override may fill; its contents are copied into a
		/// managed array first and copied back after the call.
		/// </summary>
		static void n_RequireMapData_IarrayB(IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			var engine = global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p1 = (byte[])JNIEnv.GetArray(native_p1, JniHandleOwnership.DoNotTransfer, typeof(byte));
			// Any bytes the override writes into p1 reach Java only through the copy on the next
			// lines.
			engine.RequireMapData(p0, p1);
			if (p1 != null)
				JNIEnv.CopyArray(p1, native_p1);
		}

		[Register("requireMapData", "(I[B)V", "GetRequireMapData_IarrayBHandler")]
		public virtual unsafe void RequireMapData(int p0, byte[] p1)
		{
			// p1 is copied to Java before the call and back after it, so data the Java side writes
			// into the buffer shows up in the caller's array.
			IntPtr native_p1 = JNIEnv.NewArray(p1);
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue[2];
				args[0] = new JniArgumentValue(p0);
				args[1] = new JniArgumentValue(native_p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod("requireMapData.(I[B)V", this, args);
			} finally {
				if (p1 != null) {
					JNIEnv.CopyArray(native_p1, p1);
					JNIEnv.DeleteLocalRef(native_p1);
				}
				// Keeps the managed buffer reachable until both the copy-back and the release have
				// run.
				GC.KeepAlive(p1);
			}
		}

		static Delegate GetRequireMapDataAsyn_IarrayBHandler()
		{
			if (cb_requireMapDataAsyn_IarrayB == null)
				cb_requireMapDataAsyn_IarrayB = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPIL_I(n_RequireMapDataAsyn_IarrayB));
			return cb_requireMapDataAsyn_IarrayB;
		}

		/// <summary>
		/// Same buffer handling as n_RequireMapData_IarrayB, except the override's int result is
		/// returned to Java after p1 has been copied back.
		/// </summary>
		static int n_RequireMapDataAsyn_IarrayB(IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			var engine = global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p1 = (byte[])JNIEnv.GetArray(native_p1, JniHandleOwnership.DoNotTransfer, typeof(byte));
			int result = engine.RequireMapDataAsyn(p0, p1);
			if (p1 != null)
				JNIEnv.CopyArray(p1, native_p1);
			return result;
		}

		/// <summary>
		/// Returns the Java int result; the copy-back in finally still runs before the caller
		/// receives it.
		/// </summary>
		[Register("requireMapDataAsyn", "(I[B)I", "GetRequireMapDataAsyn_IarrayBHandler")]
		public virtual unsafe int RequireMapDataAsyn(int p0, byte[] p1)
		{
			IntPtr native_p1 = JNIEnv.NewArray(p1);
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue[2];
				args[0] = new JniArgumentValue(p0);
				args[1] = new JniArgumentValue(native_p1);
				// Returning from inside try still runs the finally block, so p1 is refreshed and
				// the local reference is freed before the value reaches the caller.
				return _members.InstanceMethods.InvokeVirtualInt32Method("requireMapDataAsyn.(I[B)I", this, args);
			} finally {
				if (p1 != null) {
					JNIEnv.CopyArray(native_p1, p1);
					JNIEnv.DeleteLocalRef(native_p1);
				}
				GC.KeepAlive(p1);
			}
		}

		static Delegate GetRequireMapRender_IIIHandler()
		{
			if (cb_requireMapRender_III == null)
				cb_requireMapRender_III = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPIII_V(n_RequireMapRender_III));
			return cb_requireMapRender_III;
		}

		/// <summary>
		/// Only primitive ints are passed, so no reference has to be converted or released.
		/// </summary>
		static void n_RequireMapRender_III(IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
		{
			global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).RequireMapRender(p0, p1, p2);
		}

		[Register("requireMapRender", "(III)V", "GetRequireMapRender_IIIHandler")]
		public virtual unsafe void RequireMapRender(int p0, int p1, int p2)
		{
			// Three primitive slots, each filled in signature order; with no references involved
			// the method needs no try/finally.
			JniArgumentValue* args = stackalloc JniArgumentValue[3];
			args[0] = new JniArgumentValue(p0);
			args[1] = new JniArgumentValue(p1);
			args[2] = new JniArgumentValue(p2);
			_members.InstanceMethods.InvokeVirtualVoidMethod("requireMapRender.(III)V", this, args);
		}

		static Delegate GetRequireMapResource_ILjava_lang_String_Handler()
		{
			if (cb_requireMapResource_ILjava_lang_String_ == null)
				cb_requireMapResource_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPIL_L(n_RequireMapResource_ILjava_lang_String_));
			return cb_requireMapResource_ILjava_lang_String_;
		}

		/// <summary>
		/// The Java string is read into a managed string with DoNotTransfer, so its reference stays
		/// owned by the caller in Java.
		/// </summary>
		static IntPtr n_RequireMapResource_ILjava_lang_String_(IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			var engine = global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString(native_p1, JniHandleOwnership.DoNotTransfer);
			// A null result from the override is passed to NewArray as it stands; a non-null one
			// is copied into a new Java byte array returned to Java.
			return JNIEnv.NewArray(engine.RequireMapResource(p0, p1));
		}

		/// <summary>
		/// Sends an int and a string and returns the Java byte array as a managed copy; the
		/// string's local reference is freed in finally.
		/// </summary>
		[Register("requireMapResource", "(ILjava/lang/String;)[B", "GetRequireMapResource_ILjava_lang_String_Handler")]
		public virtual unsafe byte[] RequireMapResource(int p0, string p1)
		{
			IntPtr native_p1 = JNIEnv.NewString(p1);
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue[2];
				args[0] = new JniArgumentValue(p0);
				args[1] = new JniArgumentValue(native_p1);
				var result = _members.InstanceMethods.InvokeVirtualObjectMethod("requireMapResource.(ILjava/lang/String;)[B", this, args);
				// The managed copy is built from the returned handle, whose local reference
				// GetArray then releases.
				return (byte[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(byte));
			} finally {
				JNIEnv.DeleteLocalRef(native_p1);
			}
		}

		static Delegate GetSetAllContentEnable_IZHandler()
		{
			if (cb_setAllContentEnable_IZ == null)
				cb_setAllContentEnable_IZ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPIZ_V(n_SetAllContentEnable_IZ));
			return cb_setAllContentEnable_IZ;
		}

		/// <summary>
		/// The Z in the signature is a Java boolean, which arrives here as a C# bool and is passed
		/// straight on.
		/// </summary>
		static void n_SetAllContentEnable_IZ(IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetAllContentEnable(p0, p1);
		}

		/// <summary>
		/// Two primitive arguments, int then boolean, in the order of the (IZ)V signature.
		/// </summary>
		[Register("setAllContentEnable", "(IZ)V", "GetSetAllContentEnable_IZHandler")]
		public virtual unsafe void SetAllContentEnable(int p0, bool p1)
		{
			JniArgumentValue* args = stackalloc JniArgumentValue[2];
			args[0] = new JniArgumentValue(p0);
			args[1] = new JniArgumentValue(p1);
			_members.InstanceMethods.InvokeVirtualVoidMethod("setAllContentEnable.(IZ)V", this, args);
		}

		static Delegate GetSetBackgroundTexture_IarrayBHandler()
		{
			if (cb_setBackgroundTexture_IarrayB == null)
				cb_setBackgroundTexture_IarrayB = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPIL_V(n_SetBackgroundTexture_IarrayB));
			return cb_setBackgroundTexture_IarrayB;
		}

		/// <summary>
		/// The texture bytes are copied into a managed array for the override and copied back
		/// afterwards, so edits made by an override are seen by Java.
		/// </summary>
		static void n_SetBackgroundTexture_IarrayB(IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			var engine = global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p1 = (byte[])JNIEnv.GetArray(native_p1, JniHandleOwnership.DoNotTransfer, typeof(byte));
			engine.SetBackgroundTexture(p0, p1);
			if (p1 != null)
				JNIEnv.CopyArray(p1, native_p1);
		}

		/// <summary>
		/// The byte array is copied to Java for the call and copied back from it afterwards; both
		/// copy-back and release are skipped when p1 is null.
		/// </summary>
		[Register("setBackgroundTexture", "(I[B)V", "GetSetBackgroundTexture_IarrayBHandler")]
		public virtual unsafe void SetBackgroundTexture(int p0, byte[] p1)
		{
			IntPtr native_p1 = JNIEnv.NewArray(p1);
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue[2];
				args[0] = new JniArgumentValue(p0);
				args[1] = new JniArgumentValue(native_p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod("setBackgroundTexture.(I[B)V", this, args);
			} finally {
				if (p1 != null) {
					JNIEnv.CopyArray(native_p1, p1);
					JNIEnv.DeleteLocalRef(native_p1);
				}
				GC.KeepAlive(p1);
			}
		}

		/// <summary>
		/// The same cached-delegate pattern as the other handler getters, for the two-argument
		/// boolean setter.
		/// </summary>
		static Delegate GetSetBuildingEnable_IZHandler()
		{
			if (cb_setBuildingEnable_IZ == null)
				cb_setBuildingEnable_IZ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPIZ_V(n_SetBuildingEnable_IZ));
			return cb_setBuildingEnable_IZ;
		}

		static void n_SetBuildingEnable_IZ(IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetBuildingEnable(p0, p1);
		}

		[Register("setBuildingEnable", "(IZ)V", "GetSetBuildingEnable_IZHandler")]
		public virtual unsafe void SetBuildingEnable(int p0, bool p1)
		{
			JniArgumentValue* args = stackalloc JniArgumentValue[2];
			args[0] = new JniArgumentValue(p0);
			args[1] = new JniArgumentValue(p1);
			_members.InstanceMethods.InvokeVirtualVoidMethod("setBuildingEnable.(IZ)V", this, args);
		}

		/// <summary>
		/// Another int-and-boolean setter using the same cached-delegate and callback pattern as
		/// SetBuildingEnable.
		/// </summary>
		static Delegate GetSetBuildingTextureEnable_IZHandler()
		{
			if (cb_setBuildingTextureEnable_IZ == null)
				cb_setBuildingTextureEnable_IZ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPIZ_V(n_SetBuildingTextureEnable_IZ));
			return cb_setBuildingTextureEnable_IZ;
		}

		static void n_SetBuildingTextureEnable_IZ(IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetBuildingTextureEnable(p0, p1);
		}

		[Register("setBuildingTextureEnable", "(IZ)V", "GetSetBuildingTextureEnable_IZHandler")]
		public virtual unsafe void SetBuildingTextureEnable(int p0, bool p1)
		{
			JniArgumentValue* args = stackalloc JniArgumentValue[2];
			args[0] = new JniArgumentValue(p0);
			args[1] = new JniArgumentValue(p1);
			_members.InstanceMethods.InvokeVirtualVoidMethod("setBuildingTextureEnable.(IZ)V", this, args);
		}

		static Delegate GetSetCustomStyleData_IarrayBarrayBHandler()
		{
			if (cb_setCustomStyleData_IarrayBarrayB == null)
				cb_setCustomStyleData_IarrayBarrayB = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPILL_V(n_SetCustomStyleData_IarrayBarrayB));
			return cb_setCustomStyleData_IarrayBarrayB;
		}

		/// <summary>
		/// Both byte arrays are copied into managed arrays, and each is copied back separately
		/// after the call; a null in one does not stop the other from being copied back.
		/// </summary>
		static void n_SetCustomStyleData_IarrayBarrayB(IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, IntPtr native_p2)
		{
			var engine = global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p1 = (byte[])JNIEnv.GetArray(native_p1, JniHandleOwnership.DoNotTransfer, typeof(byte));
			var p2 = (byte[])JNIEnv.GetArray(native_p2, JniHandleOwnership.DoNotTransfer, typeof(byte));
			engine.SetCustomStyleData(p0, p1, p2);
			if (p1 != null)
				JNIEnv.CopyArray(p1, native_p1);
			// This check is independent of the p1 check, so a null p1 with a non-null p2 still
			// copies p2 back.
			if (p2 != null)
				JNIEnv.CopyArray(p2, native_p2);
		}

		/// <summary>
		/// Two byte arrays are converted; each has its own local reference, copy-back and release.
		/// </summary>
		[Register("setCustomStyleData", "(I[B[B)V", "GetSetCustomStyleData_IarrayBarrayBHandler")]
		public virtual unsafe void SetCustomStyleData(int p0, byte[] p1, byte[] p2)
		{
			IntPtr native_p1 = JNIEnv.NewArray(p1);
			// Both Java arrays are created before try, so if this second creation fails the first
			// reference is not released by the finally block.
			IntPtr native_p2 = JNIEnv.NewArray(p2);
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue[3];
				args[0] = new JniArgumentValue(p0);
				args[1] = new JniArgumentValue(native_p1);
				args[2] = new JniArgumentValue(native_p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod("setCustomStyleData.(I[B[B)V", this, args);
			} finally {
				// Each array is handled on its own, so a null p1 does not stop p2 from being
				// copied back and released.
				if (p1 != null) {
					JNIEnv.CopyArray(native_p1, p1);
					JNIEnv.DeleteLocalRef(native_p1);
				}
				if (p2 != null) {
					JNIEnv.CopyArray(native_p2, p2);
					JNIEnv.DeleteLocalRef(native_p2);
				}
				// Both arrays are kept alive until the copy-backs above have finished.
				GC.KeepAlive(p1);
				GC.KeepAlive(p2);
			}
		}

		/// <summary>
		/// Single byte-array variant with the same in-out copying as SetBackgroundTexture.
		/// </summary>
		static Delegate GetSetCustomStyleTexture_IarrayBHandler()
		{
			if (cb_setCustomStyleTexture_IarrayB == null)
				cb_setCustomStyleTexture_IarrayB = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPIL_V(n_SetCustomStyleTexture_IarrayB));
			return cb_setCustomStyleTexture_IarrayB;
		}

		static void n_SetCustomStyleTexture_IarrayB(IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			var engine = global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p1 = (byte[])JNIEnv.GetArray(native_p1, JniHandleOwnership.DoNotTransfer, typeof(byte));
			engine.SetCustomStyleTexture(p0, p1);
			if (p1 != null)
				JNIEnv.CopyArray(p1, native_p1);
		}

		/// <summary>
		/// One int and one byte array, with the array copied to Java for the call and copied back
		/// from it after the call.
		/// </summary>
		[Register("setCustomStyleTexture", "(I[B)V", "GetSetCustomStyleTexture_IarrayBHandler")]
		public virtual unsafe void SetCustomStyleTexture(int p0, byte[] p1)
		{
			IntPtr native_p1 = JNIEnv.NewArray(p1);
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue[2];
				args[0] = new JniArgumentValue(p0);
				args[1] = new JniArgumentValue(native_p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod("setCustomStyleTexture.(I[B)V", this, args);
			} finally {
				if (p1 != null) {
					JNIEnv.CopyArray(native_p1, p1);
					JNIEnv.DeleteLocalRef(native_p1);
				}
				GC.KeepAlive(p1);
			}
		}

		/// <summary>
		/// Cached-delegate getter for the int-and-boolean callback; the delegate is built once and
		/// reused.
		/// </summary>
		static Delegate GetSetHighlightSubwayEnable_IZHandler()
		{
			if (cb_setHighlightSubwayEnable_IZ == null)
				cb_setHighlightSubwayEnable_IZ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPIZ_V(n_SetHighlightSubwayEnable_IZ));
			return cb_setHighlightSubwayEnable_IZ;
		}

		static void n_SetHighlightSubwayEnable_IZ(IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetHighlightSubwayEnable(p0, p1);
		}

		[Register("setHighlightSubwayEnable", "(IZ)V", "GetSetHighlightSubwayEnable_IZHandler")]
		public virtual unsafe void SetHighlightSubwayEnable(int p0, bool p1)
		{
			JniArgumentValue* args = stackalloc JniArgumentValue[2];
			args[0] = new JniArgumentValue(p0);
			args[1] = new JniArgumentValue(p1);
			_members.InstanceMethods.InvokeVirtualVoidMethod("setHighlightSubwayEnable.(IZ)V", this, args);
		}

		/// <summary>
		/// The marshal delegate type lists the int, reference, int, reference parameters in the
		/// same order as the Java signature.
		/// </summary>
		static Delegate GetSetIndoorBuildingToBeActive_ILjava_lang_String_ILjava_lang_String_Handler()
		{
			if (cb_setIndoorBuildingToBeActive_ILjava_lang_String_ILjava_lang_String_ == null)
				cb_setIndoorBuildingToBeActive_ILjava_lang_String_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPILIL_V(n_SetIndoorBuildingToBeActive_ILjava_lang_String_ILjava_lang_String_));
			return cb_setIndoorBuildingToBeActive_ILjava_lang_String_ILjava_lang_String_;
		}

		/// <summary>
		/// Both strings are read with DoNotTransfer; strings are not copied back because the
		/// managed string cannot be changed by the override.
		/// </summary>
		static void n_SetIndoorBuildingToBeActive_ILjava_lang_String_ILjava_lang_String_(IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, int p2, IntPtr native_p3)
		{
			var engine = global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString(native_p1, JniHandleOwnership.DoNotTransfer);
			string p3 = JNIEnv.GetString(native_p3, JniHandleOwnership.DoNotTransfer);
			engine.SetIndoorBuildingToBeActive(p0, p1, p2, p3);
		}

		/// <summary>
		/// Two strings alternate with two ints; each string gets its own Java local reference, and
		/// no copy-back is done.
		/// </summary>
		[Register("setIndoorBuildingToBeActive", "(ILjava/lang/String;ILjava/lang/String;)V", "GetSetIndoorBuildingToBeActive_ILjava_lang_String_ILjava_lang_String_Handler")]
		public virtual unsafe void SetIndoorBuildingToBeActive(int p0, string p1, int p2, string p3)
		{
			IntPtr native_p1 = JNIEnv.NewString(p1);
			// Both strings are converted before try, so both references exist before the call and
			// both are freed in finally.
			IntPtr native_p3 = JNIEnv.NewString(p3);
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue[4];
				args[0] = new JniArgumentValue(p0);
				args[1] = new JniArgumentValue(native_p1);
				args[2] = new JniArgumentValue(p2);
				args[3] = new JniArgumentValue(native_p3);
				_members.InstanceMethods.InvokeVirtualVoidMethod("setIndoorBuildingToBeActive.(ILjava/lang/String;ILjava/lang/String;)V", this, args);
			} finally {
				// Both local references are deleted whether or not the Java call throws.
				JNIEnv.DeleteLocalRef(native_p1);
				JNIEnv.DeleteLocalRef(native_p3);
			}
		}

		static Delegate GetSetIndoorEnable_IZHandler()
		{
			if (cb_setIndoorEnable_IZ == null)
				cb_setIndoorEnable_IZ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPIZ_V(n_SetIndoorEnable_IZ));
			return cb_setIndoorEnable_IZ;
		}

		static void n_SetIndoorEnable_IZ(IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetIndoorEnable(p0, p1);
		}

		[Register("setIndoorEnable", "(IZ)V", "GetSetIndoorEnable_IZHandler")]
		public virtual unsafe void SetIndoorEnable(int p0, bool p1)
		{
			JniArgumentValue* args = stackalloc JniArgumentValue[2];
			args[0] = new JniArgumentValue(p0);
			args[1] = new JniArgumentValue(p1);
			_members.InstanceMethods.InvokeVirtualVoidMethod("setIndoorEnable.(IZ)V", this, args);
		}

		static Delegate GetSetInternaltexture_IarrayBIHandler()
		{
			if (cb_setInternaltexture_IarrayBI == null)
				cb_setInternaltexture_IarrayBI = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPILI_V(n_SetInternaltexture_IarrayBI));
			return cb_setInternaltexture_IarrayBI;
		}

		/// <summary>
		/// The trailing int p2 is passed through as it arrived, and only the byte array is copied
		/// back after the call.
		/// </summary>
		static void n_SetInternaltexture_IarrayBI(IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, int p2)
		{
			var engine = global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p1 = (byte[])JNIEnv.GetArray(native_p1, JniHandleOwnership.DoNotTransfer, typeof(byte));
			engine.SetInternaltexture(p0, p1, p2);
			if (p1 != null)
				JNIEnv.CopyArray(p1, native_p1);
		}

		/// <summary>
		/// The byte array sits in the middle slot, so the argument block holds int, array handle,
		/// int in that order.
		/// </summary>
		[Register("setInternaltexture", "(I[BI)V", "GetSetInternaltexture_IarrayBIHandler")]
		public virtual unsafe void SetInternaltexture(int p0, byte[] p1, int p2)
		{
			IntPtr native_p1 = JNIEnv.NewArray(p1);
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue[3];
				args[0] = new JniArgumentValue(p0);
				args[1] = new JniArgumentValue(native_p1);
				args[2] = new JniArgumentValue(p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod("setInternaltexture.(I[BI)V", this, args);
			} finally {
				if (p1 != null) {
					JNIEnv.CopyArray(native_p1, p1);
					JNIEnv.DeleteLocalRef(native_p1);
				}
				GC.KeepAlive(p1);
			}
		}

		/// <summary>
		/// Getter for the setLabelEnable callback, caching its delegate like the other
		/// int-and-boolean setters.
		/// </summary>
		static Delegate GetSetLabelEnable_IZHandler()
		{
			if (cb_setLabelEnable_IZ == null)
				cb_setLabelEnable_IZ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPIZ_V(n_SetLabelEnable_IZ));
			return cb_setLabelEnable_IZ;
		}

		/// <summary>
		/// Java calls this with an int and a boolean, and it forwards both to the managed
		/// SetLabelEnable on the looked-up instance.
		/// </summary>
		static void n_SetLabelEnable_IZ(IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetLabelEnable(p0, p1);
		}
	}
}
