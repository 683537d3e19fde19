/*
 * Wraps a Java map view that is an Android FrameLayout, so managed code can create it and drive
 * its lifecycle. A shared peer-member table resolves the Java class and caches method IDs keyed by
 * method name plus JNI signature, and every constructor and method goes through it. Each
 * constructor creates the Java object first, then binds its reference to this instance. Lifecycle
 * methods such as OnCreate, OnResume and OnSaveInstanceState each pass straight through to the
 * Java method of the same name, with no managed state or ordering checks of their own.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Java.Interop;

namespace Com.Amap.Api.Maps {
	[Register("com/amap/api/maps/TextureMapView", DoNotGenerateAcw = true)]
	public class TextureMapView : Android.Widget.FrameLayout {
		/// <summary>
		/// Resolves the Java class once per type and caches member IDs looked up by key strings
		/// such as "onPause.()V", so a wrong key string only fails when that member is first
		/// called.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers("com/amap/api/maps/TextureMapView", typeof(TextureMapView));

		/// <summary>
		/// Exposes the raw JNI class handle to code in the same assembly.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base class which Java class and managed type
		/// this wrapper binds, so it can tell an instance of this exact type from a managed
		/// subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating one; transfer says whether this
		/// instance takes over the given reference.
		/// </summary>
		protected TextureMapView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
		}

		[Register(".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe TextureMapView(Context p0) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
			// A non-zero handle means this instance is already bound to a Java object, so creating
			// a second Java instance is skipped.
			if (Handle != IntPtr.Zero)
				return;
			const string id = "(Landroid/content/Context;)V";
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				// A null context is sent as a Java null (IntPtr.Zero) rather than failing on the
				// managed side.
				args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
				// Passing GetType() lets a managed subclass be created as its own Java type; for
				// this exact type the Java object is only allocated here, and its constructor runs
				// in FinishCreateInstance after SetHandle has bound the reference.
				JniObjectReference created = _members.InstanceMethods.StartCreateInstance(id, GetType(), args);
				// TransferLocalRef hands the JNI local reference to this instance, which keeps its
				// own reference and releases the local one.
				SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance(id, this, args);
			} finally {
				// Keeps p0 reachable until the native call is done with its handle; otherwise the
				// wrapper could be collected while Java still uses the raw pointer.
				GC.KeepAlive(p0);
			}
		}

		[Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe TextureMapView(Context p0, IAttributeSet p1) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
			if (Handle != IntPtr.Zero)
				return;
			const string id = "(Landroid/content/Context;Landroid/util/AttributeSet;)V";
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue[2];
				args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
				// IAttributeSet exposes no Handle, so the argument is cast to Java.Lang.Object; an
				// implementation that is not a Java object throws InvalidCastException here.
				args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
				JniObjectReference created = _members.InstanceMethods.StartCreateInstance(id, GetType(), args);
				SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance(id, this, args);
			} finally {
				GC.KeepAlive(p0);
				GC.KeepAlive(p1);
			}
		}

		[Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
		public unsafe TextureMapView(Context p0, IAttributeSet p1, int p2) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
			if (Handle != IntPtr.Zero)
				return;
			const string id = "(Landroid/content/Context;Landroid/util/AttributeSet;I)V";
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue[3];
				args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
				args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
				// p2 is a plain int copied into the argument block, so unlike p0 and p1 it needs
				// no KeepAlive.
				args[2] = new JniArgumentValue(p2);
				JniObjectReference created = _members.InstanceMethods.StartCreateInstance(id, GetType(), args);
				SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance(id, this, args);
			} finally {
				GC.KeepAlive(p0);
				GC.KeepAlive(p1);
			}
		}

		[Register(".ctor", "(Landroid/content/Context;Lcom/amap/api/maps/AMapOptions;)V", "")]
		public unsafe TextureMapView(Context p0, AMapOptions p1) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
			if (Handle != IntPtr.Zero)
				return;
			const string id = "(Landroid/content/Context;Lcom/amap/api/maps/AMapOptions;)V";
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue[2];
				args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
				// AMapOptions is itself a bound class with its own Handle, so no cast is needed.
				args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
				JniObjectReference created = _members.InstanceMethods.StartCreateInstance(id, GetType(), args);
				SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance(id, this, args);
			} finally {
				GC.KeepAlive(p0);
				GC.KeepAlive(p1);
			}
		}

		[Register("onCreate", "(Landroid/os/Bundle;)V", "")]
		public unsafe void OnCreate(Bundle p0) {
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
				// Nonvirtual invocation runs the Java TextureMapView implementation directly
				// rather than an override a Java subclass might declare.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod("onCreate.(Landroid/os/Bundle;)V", this, args);
			} finally {
				GC.KeepAlive(p0);
			}
		}

		[Register("onDestroy", "()V", "")]
		public unsafe void OnDestroy() {
			// Methods without arguments pass null for the argument block, so nothing is allocated
			// on the stack.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod("onDestroy.()V", this, null);
		}

		[Register("onLowMemory", "()V", "")]
		public unsafe void OnLowMemory() {
			_members.InstanceMethods.InvokeNonvirtualVoidMethod("onLowMemory.()V", this, null);
		}

		[Register("onPause", "()V", "")]
		public unsafe void OnPause() {
			_members.InstanceMethods.InvokeNonvirtualVoidMethod("onPause.()V", this, null);
		}

		[Register("onResume", "()V", "")]
		public unsafe void OnResume() {
			_members.InstanceMethods.InvokeNonvirtualVoidMethod("onResume.()V", this, null);
		}

		[Register("onSaveInstanceState", "(Landroid/os/Bundle;)V", "")]
		public unsafe void OnSaveInstanceState(Bundle p0) {
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
				// Same pattern as OnCreate: a null Bundle is sent as Java null, and p0 is kept
				// alive until the call returns.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod("onSaveInstanceState.(Landroid/os/Bundle;)V", this, args);
			} finally {
				GC.KeepAlive(p0);
			}
		}
	}
}
