/*
 * Binds com/amap/api/maps/model/animation/Animation, with the Java inner interface
 * Animation$AnimationListener declared as a nested managed interface so that the nesting matches
 * on both sides.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Maps.Model.Animation {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model.animation']/class[@name='Animation']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/animation/Animation", DoNotGenerateAcw=true)]
	public partial class Animation : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/animation/Animation", typeof (Animation));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType both point back at Animation: they tell the binding
		/// runtime which Java class and managed type this level stands for when it resolves members
		/// on a possibly derived instance.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected Animation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.maps.model.animation']/interface[@name='Animation.AnimationListener']"
		[Register ("com/amap/api/maps/model/animation/Animation$AnimationListener", "", "Com.Amap.Api.Maps.Model.Animation.Animation.IAnimationListenerInvoker")]
		public partial interface IAnimationListener : IJavaObject, IJavaPeerable {
		}
	}

}
