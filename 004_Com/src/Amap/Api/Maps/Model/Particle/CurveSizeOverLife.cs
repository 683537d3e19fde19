/*
 * Lets C# create this Java particle object from three floats and read three float-to-float values
 * from it over JNI. Outgoing calls pack their arguments into a stack buffer and invoke the Java
 * method by name and signature through the shared peer-member cache. The static n_ methods carry
 * calls from Java back into the managed virtual methods, so a C# subclass can supply its own
 * results.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Maps.Model.Particle
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='CurveSizeOverLife']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/particle/CurveSizeOverLife", DoNotGenerateAcw=true)]
	public class CurveSizeOverLife : global::Com.Amap.Api.Maps.Model.Particle.SizeOverLife {
		/// <summary>
		/// Cache of JNI lookups for the Java class named here, tied to this managed type. Every
		/// call below resolves through it, so the name must match the Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/particle/CurveSizeOverLife", typeof (CurveSizeOverLife));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this class's own cache makes method lookups resolve against this Java class,
		/// not against the base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, marks the class this binding stops at, so the runtime can
		/// tell a plain instance from a managed subclass when choosing how to dispatch calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether the wrapper takes over
		/// the given reference.
		/// </summary>
		protected CurveSizeOverLife (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached callback delegate, built on first request. The getSizeY and getSizeZ pairs below
		/// work the same way.
		/// </summary>
		static Delegate cb_getSizeX_F;
#pragma warning disable 0169
		static Delegate GetGetSizeX_FHandler ()
		{
			if (cb_getSizeX_F == null)
				cb_getSizeX_F = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float, float>) n_GetSizeX_F);
			return cb_getSizeX_F;
		}

		/// <summary>
		/// Runs when Java calls getSizeX. It finds the managed peer of the Java this without taking
		/// over that reference, then calls the virtual GetSizeX, so an override's result is what
		/// goes back to Java.
		/// </summary>
		static float n_GetSizeX_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Com.Amap.Api.Maps.Model.Particle.CurveSizeOverLife __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.CurveSizeOverLife> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.GetSizeX (p0);
		}
#pragma warning restore 0169

		static Delegate cb_getSizeY_F;
#pragma warning disable 0169
		static Delegate GetGetSizeY_FHandler ()
		{
			if (cb_getSizeY_F == null)
				cb_getSizeY_F = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float, float>) n_GetSizeY_F);
			return cb_getSizeY_F;
		}

		static float n_GetSizeY_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Com.Amap.Api.Maps.Model.Particle.CurveSizeOverLife __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.CurveSizeOverLife> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.GetSizeY (p0);
		}
#pragma warning restore 0169

		static Delegate cb_getSizeZ_F;
#pragma warning disable 0169
		static Delegate GetGetSizeZ_FHandler ()
		{
			if (cb_getSizeZ_F == null)
				cb_getSizeZ_F = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float, float>) n_GetSizeZ_F);
			return cb_getSizeZ_F;
		}

		static float n_GetSizeZ_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Com.Amap.Api.Maps.Model.Particle.CurveSizeOverLife __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.CurveSizeOverLife> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.GetSizeZ (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='CurveSizeOverLife']/constructor[@name='CurveSizeOverLife' and count(parameter)=3 and parameter[1][@type='float'] and parameter[2][@type='float'] and parameter[3][@type='float']]"
		[Register (".ctor", "(FFF)V", "")]
		public unsafe CurveSizeOverLife (float p0, float p1, float p2)
										: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early if a handle is already bound, as when the runtime attached this
			// wrapper during Java-side creation, so that no second Java object is made.
			if (Handle != IntPtr.Zero) {
				return;
			}

			// p0, p1 and p2 go in that order to match the (FFF)V signature.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			__args [2] = new JniArgumentValue (p2);
			var __r = _members.InstanceMethods.StartCreateInstance ("(FFF)V", GetType (), __args);
			// The handle is bound before FinishCreateInstance, so the wrapper is already tied to
			// the Java object during that step. TransferLocalRef makes the wrapper take over, and
			// release, the local reference it was given. GetType() above lets a subclass get its
			// matching Java type.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(FFF)V", this, __args);
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='CurveSizeOverLife']/method[@name='getSizeX' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("getSizeX", "(F)F", "GetGetSizeX_FHandler")]
		public override unsafe float GetSizeX (float p0)
		{
			// Sends p0 as a JNI float to getSizeX and returns Java's float unchanged. For a
			// managed subclass the call is made non-virtually, so a base call from an override
			// reaches Java instead of looping back through n_GetSizeX_F.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			float __rm = JniPeerMembers.InstanceMethods.InvokeVirtualSingleMethod ("getSizeX.(F)F", this, __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='CurveSizeOverLife']/method[@name='getSizeY' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("getSizeY", "(F)F", "GetGetSizeY_FHandler")]
		public override unsafe float GetSizeY (float p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			float __rm = JniPeerMembers.InstanceMethods.InvokeVirtualSingleMethod ("getSizeY.(F)F", this, __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='CurveSizeOverLife']/method[@name='getSizeZ' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("getSizeZ", "(F)F", "GetGetSizeZ_FHandler")]
		public override unsafe float GetSizeZ (float p0)
		{
			// Same path as GetSizeX, but invoking getSizeZ.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			float __rm = JniPeerMembers.InstanceMethods.InvokeVirtualSingleMethod ("getSizeZ.(F)F", this, __args);
			return __rm;
		}

	}
}
