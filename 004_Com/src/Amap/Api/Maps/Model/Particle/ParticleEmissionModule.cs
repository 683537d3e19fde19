/*
 * Creates this Java particle object from two ints over JNI, or wraps one that already exists. It
 * adds no methods of its own to its base.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Maps.Model.Particle
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleEmissionModule']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/particle/ParticleEmissionModule", DoNotGenerateAcw=true)]
	public class ParticleEmissionModule : global::Com.Autonavi.Amap.Mapcore.AbstractNativeInstance {
		/// <summary>
		/// JNI lookup cache for this Java class; the constructor finds the (II)V constructor
		/// through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/particle/ParticleEmissionModule", typeof (ParticleEmissionModule));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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
		/// Wraps an existing Java object; transfer says who owns the reference.
		/// </summary>
		protected ParticleEmissionModule (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleEmissionModule']/constructor[@name='ParticleEmissionModule' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register (".ctor", "(II)V", "")]
		public unsafe ParticleEmissionModule (int p0, int p1)
										: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a handle is already bound, so no second Java object is made.
			if (Handle != IntPtr.Zero) {
				return;
			}

			// p0 then p1, matching the (II)V signature. As in the other constructors, the handle
			// is bound before FinishCreateInstance.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			var __r = _members.InstanceMethods.StartCreateInstance ("(II)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(II)V", this, __args);
		}

	}
}
