/*
 * Binds six Java classes from the map particle-overlay package to managed peers so that managed
 * code can hold and pass instances that live in Java. Each class keeps one static JniPeerMembers
 * built from its JNI class name, and its peer properties and constructor all read from that
 * object. SizeOverLife is the only class here with callable methods: its GetSizeX, GetSizeY and
 * GetSizeZ calls each pack one float argument and forward it through the same members object to
 * the Java method of matching name. The other classes expose only the plumbing needed to wrap an
 * existing Java object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Maps.Model.Particle {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ColorGenerate']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/particle/ColorGenerate", DoNotGenerateAcw=true)]
	public partial class ColorGenerate : global::Java.Lang.Object {
		/// <summary>
		/// Static and shared by every ColorGenerate instance. It ties the JNI class name to the
		/// managed type, and class_ref, JniPeerMembers, ThresholdClass and ThresholdType all read
		/// from it, so the name string must exactly match the Java class or all four resolve to the
		/// wrong class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/particle/ColorGenerate", typeof (ColorGenerate));

		/// <summary>
		/// Raw JNI handle of the Java class, taken from the peer type that _members resolved;
		/// reading it does not create or touch any instance.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns the class's own static members object rather than the base class's, so that JNI
		/// calls made for this peer resolve against ColorGenerate's Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java.Lang.Object compares the runtime type against ThresholdType and uses ThresholdClass
		/// when it must call this class's own Java implementation rather than go through a managed
		/// override; both therefore come from the same _members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one. The transfer value
		/// tells the base constructor whether it takes over javaReference and must release it, so
		/// passing the wrong ownership can leak or double-free the JNI reference.
		/// </summary>
		protected ColorGenerate (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverLifeModule']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/particle/ParticleOverLifeModule", DoNotGenerateAcw=true)]
	public partial class ParticleOverLifeModule : global::Java.Lang.Object {
		/// <summary>
		/// Separate members object for ParticleOverLifeModule; sharing ColorGenerate's would bind
		/// this peer to the wrong Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/particle/ParticleOverLifeModule", typeof (ParticleOverLifeModule));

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

		protected ParticleOverLifeModule (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverlayOptions']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/particle/ParticleOverlayOptions", DoNotGenerateAcw=true)]
	public partial class ParticleOverlayOptions : global::Java.Lang.Object {
		/// <summary>
		/// Same peer setup, keyed on the ParticleOverlayOptions Java class; this part declares no
		/// members beyond that setup.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/particle/ParticleOverlayOptions", typeof (ParticleOverlayOptions));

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

		protected ParticleOverlayOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleShapeModule']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/particle/ParticleShapeModule", DoNotGenerateAcw=true)]
	public partial class ParticleShapeModule : global::Java.Lang.Object {
		/// <summary>
		/// Members object for ParticleShapeModule; like the others it is created once when the type
		/// is first initialised.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/particle/ParticleShapeModule", typeof (ParticleShapeModule));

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

		protected ParticleShapeModule (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='SizeOverLife']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/particle/SizeOverLife", DoNotGenerateAcw=true)]
	public partial class SizeOverLife : global::Java.Lang.Object {
		/// <summary>
		/// Unlike its siblings, SizeOverLife uses _members for method calls as well as for peer
		/// identity, so the three size getters below depend on this name being right.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/particle/SizeOverLife", typeof (SizeOverLife));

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

		protected SizeOverLife (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Forwards p0 to Java getSizeX and returns its float unchanged; no range check or
		/// conversion happens on the managed side. For example, GetSizeX(0.5f) stores 0.5f in the
		/// single argument slot and returns whatever the Java method computes for 0.5. The Register
		/// attribute records the Java name, the JNI signature (F)F, one float in and one float out,
		/// and the handler name used when a managed subclass overrides it.
		/// </summary>
		[Register ("getSizeX", "(F)F", "GetGetSizeX_FHandler")]
		public virtual unsafe float GetSizeX (float p0)
		{
			// One slot per Java parameter, held on the stack so that no heap allocation is made
			// per call; the pointer is valid only until this method returns.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// The key is the Java name joined to its JNI signature with a dot; if it is not
			// exactly "getSizeX.(F)F", method lookup fails at run time rather than at build time.
			return _members.InstanceMethods.InvokeVirtualSingleMethod ("getSizeX.(F)F", this, __args);
		}

		/// <summary>
		/// Same pattern as GetSizeX but bound to Java getSizeY; p0 is passed through as the only
		/// argument.
		/// </summary>
		[Register ("getSizeY", "(F)F", "GetGetSizeY_FHandler")]
		public virtual unsafe float GetSizeY (float p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// The key string must change together with the Register signature above; a mismatch
			// makes lookup fail at run time.
			return _members.InstanceMethods.InvokeVirtualSingleMethod ("getSizeY.(F)F", this, __args);
		}

		/// <summary>
		/// Same pattern bound to Java getSizeZ, completing the three per-axis size queries.
		/// </summary>
		[Register ("getSizeZ", "(F)F", "GetGetSizeZ_FHandler")]
		public virtual unsafe float GetSizeZ (float p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			return _members.InstanceMethods.InvokeVirtualSingleMethod ("getSizeZ.(F)F", this, __args);
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='VelocityGenerate']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/particle/VelocityGenerate", DoNotGenerateAcw=true)]
	public partial class VelocityGenerate : global::Java.Lang.Object {
		/// <summary>
		/// Members object for VelocityGenerate, the last peer in this namespace; it has no methods
		/// in this part.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/particle/VelocityGenerate", typeof (VelocityGenerate));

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
		/// Used when a Java VelocityGenerate reaches managed code, for example as a return value,
		/// so that it gets a managed wrapper.
		/// </summary>
		protected VelocityGenerate (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

}
