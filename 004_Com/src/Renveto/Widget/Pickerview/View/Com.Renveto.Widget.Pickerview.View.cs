/*
 * Binds the Java BasePickerView class and its subclass TimePickerView to managed peers, mirroring
 * their Java inheritance. Each type keeps its own static peer-members object. TimePickerView hides
 * BasePickerView's class_ref and overrides the peer and threshold members, so calls on a
 * TimePickerView resolve against TimePickerView's Java class. Its handle constructor passes the
 * reference up through BasePickerView to Java.Lang.Object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renveto.Widget.Pickerview.View {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.renveto.widget.pickerview.view']/class[@name='BasePickerView']"
	[global::Android.Runtime.Register ("com/renveto/widget/pickerview/view/BasePickerView", DoNotGenerateAcw=true)]
	public partial class BasePickerView : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/pickerview/view/BasePickerView", typeof (BasePickerView));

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

		protected BasePickerView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.renveto.widget.pickerview.view']/class[@name='TimePickerView']"
	[global::Android.Runtime.Register ("com/renveto/widget/pickerview/view/TimePickerView", DoNotGenerateAcw=true)]
	public partial class TimePickerView : global::Com.Renveto.Widget.Pickerview.View.BasePickerView {
		/// <summary>
		/// A separate static field rather than the base class's, because each Java class needs its
		/// own member lookups.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/pickerview/view/TimePickerView", typeof (TimePickerView));

		/// <summary>
		/// Declared with new because it hides BasePickerView.class_ref. The static property is
		/// picked by the type it is accessed through, not by the instance.
		/// </summary>
		internal static new IntPtr class_ref {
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
		/// Chains to BasePickerView's protected constructor, which in turn hands the reference and
		/// ownership mode to Java.Lang.Object.
		/// </summary>
		protected TimePickerView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

}
