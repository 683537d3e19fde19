/*
 * Exposes a Java support-library fragment that hosts a map, with a default constructor and two
 * static factories. Construction and both factories go through a shared peer-member table keyed by
 * method name and JNI signature. Each factory returns the managed wrapper for the object the Java
 * side builds.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Maps {
	[Register("com/amap/api/maps/TextureSupportMapFragment", DoNotGenerateAcw = true)]
	public class TextureSupportMapFragment : Android.Support.V4.App.Fragment {
		private static readonly JniPeerMembers _members = new XAPeerMembers("com/amap/api/maps/TextureSupportMapFragment", typeof(TextureSupportMapFragment));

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

		protected TextureSupportMapFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
		}

		[Register(".ctor", "()V", "")]
		public unsafe TextureSupportMapFragment() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
			// Skipped when the handle is already bound, so an instance that already has a Java
			// object does not get a second one.
			if (Handle != IntPtr.Zero)
				return;
			const string id = "()V";
			// The no-argument constructor passes null instead of an argument block.
			JniObjectReference created = _members.InstanceMethods.StartCreateInstance(id, GetType(), null);
			SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance(id, this, null);
		}

		[Register("newInstance", "()Lcom/amap/api/maps/TextureSupportMapFragment;", "")]
		public static unsafe TextureSupportMapFragment NewInstance() {
			// Static call: no instance is passed, only the method key and the (here absent)
			// arguments.
			JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("newInstance.()Lcom/amap/api/maps/TextureSupportMapFragment;", null);
			// GetObject with TransferLocalRef returns the managed wrapper for the returned object
			// and takes over the local reference.
			return Java.Lang.Object.GetObject<TextureSupportMapFragment>(result.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register("newInstance", "(Lcom/amap/api/maps/AMapOptions;)Lcom/amap/api/maps/TextureSupportMapFragment;", "")]
		public static unsafe TextureSupportMapFragment NewInstance(AMapOptions p0) {
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				// p0 is sent as its JNI handle, or as Java null when p0 is null.
				args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
				JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("newInstance.(Lcom/amap/api/maps/AMapOptions;)Lcom/amap/api/maps/TextureSupportMapFragment;", args);
				return Java.Lang.Object.GetObject<TextureSupportMapFragment>(result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps p0 reachable until the static call no longer needs its handle.
				GC.KeepAlive(p0);
			}
		}
	}
}
