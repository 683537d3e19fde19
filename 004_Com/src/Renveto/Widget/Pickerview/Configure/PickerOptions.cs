/*
 * Exposes a Java picker configuration object to C# as a mutable set of settings. Each property
 * reads or writes one instance field of the Java object through JNI and keeps no managed copy, so
 * a read always shows the current Java value and a write is seen at once by any Java code holding
 * the same object. All field and constructor access goes through the one static _members table,
 * which names the Java class and finds each field by its name plus a JNI type descriptor. Object
 * setters make a temporary local reference, store it, and release it in a finally block, while
 * getters pass ownership of the returned local reference to the wrapper. Instances come from the
 * public int constructor, which creates a new Java object, or from the protected constructor,
 * which wraps an existing Java reference.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Renveto.Widget.Pickerview.Configure {
	/// <summary>
	/// Register ties this type to the Java class by its slash-separated JNI name, and
	/// DoNotGenerateAcw tells the Android build not to emit a Java callable wrapper for it, since
	/// the Java class it binds already exists.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/renveto/widget/pickerview/configure/PickerOptions", DoNotGenerateAcw=true)]
	public class PickerOptions : global::Java.Lang.Object {

		/// <summary>
		/// Handle of the Java class object, taken from _members; internal, so other code in the
		/// same assembly can reach it, while outside code cannot.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object the member table for this exact Java class, so inherited
		/// field and method lookups resolve against PickerOptions and not against a base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report which Java class and which managed type this
		/// wrapper binds; the base Java.Lang.Object compares them with the runtime type of an
		/// instance when a managed subclass is in play.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns the managed type that was registered together with the Java class name in
		/// _members.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Static and readonly, so the class binding is set up once and shared by every instance.
		/// The Java class name string must match the Java side exactly, or field and constructor
		/// lookups made through this table cannot resolve.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =
			new XAPeerMembers ("com/renveto/widget/pickerview/configure/PickerOptions", typeof (global::Com.Renveto.Widget.Pickerview.Configure.PickerOptions));

		/// <summary>
		/// Compile-time constants: callers embed the value when they are compiled, so reading them
		/// never crosses JNI, and a different value in the Java class would not show up here. The
		/// public constructor takes an int but does not check it against these values itself.
		/// </summary>
		[global::Android.Runtime.Register ("TYPE_PICKER_OPTIONS")]
		public  const int TypePickerOptions = (int) 1;

		[global::Android.Runtime.Register ("TYPE_PICKER_TIME")]
		public  const int TypePickerTime = (int) 2;

		/// <summary>
		/// Primitive int fields use the ".I" descriptor after the field name; each get or set is a
		/// single JNI field access on this instance, with no reference to create or release.
		/// </summary>
		[global::Android.Runtime.Register ("bgColorTitle")]
		public int BgColorTitle {
			get {
				return _members.InstanceFields.GetInt32Value ("bgColorTitle.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("bgColorTitle.I", this, value);
			}
		}

		[global::Android.Runtime.Register ("bgColorWheel")]
		public int BgColorWheel {
			get {
				return _members.InstanceFields.GetInt32Value ("bgColorWheel.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("bgColorWheel.I", this, value);
			}
		}

		/// <summary>
		/// Object fields share one pattern. The getter fetches the field as a local reference, and
		/// GetObject with TransferLocalRef takes ownership of that reference and returns a managed
		/// wrapper typed as the listener interface.
		/// </summary>
		[global::Android.Runtime.Register ("cancelListener")]
		public global::Android.Views.View.IOnClickListener CancelListener {
			get {
				return global::Java.Lang.Object.GetObject<global::Android.Views.View.IOnClickListener> (_members.InstanceFields.GetObjectValue ("cancelListener.Landroid/view/View$OnClickListener;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The field store makes the Java object keep its own reference to the value, so
				// the local reference made here is only needed until SetValue returns.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("cancelListener.Landroid/view/View$OnClickListener;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Boolean fields use the ".Z" descriptor and map straight to C# bool with no conversion
		/// step.
		/// </summary>
		[global::Android.Runtime.Register ("cancelable")]
		public bool Cancelable {
			get {
				return _members.InstanceFields.GetBooleanValue ("cancelable.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("cancelable.Z", this, value);
			}
		}

		/// <summary>
		/// Storing a Context here keeps it reachable from the Java object for as long as that
		/// object is reachable, because the Java field holds a strong reference.
		/// </summary>
		[global::Android.Runtime.Register ("context")]
		public global::Android.Content.Context Context {
			get {
				return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (_members.InstanceFields.GetObjectValue ("context.Landroid/content/Context;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("context.Landroid/content/Context;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The getter yields an interface-typed wrapper over whatever Java object is stored in the
		/// field. The setter stores the value's Java peer, so a managed implementation of the
		/// interface is reached from Java through that peer.
		/// </summary>
		[global::Android.Runtime.Register ("customListener")]
		public global::Com.Renveto.Widget.Pickerview.Listener.ICustomListener CustomListener {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Listener.ICustomListener> (_members.InstanceFields.GetObjectValue ("customListener.Lcom/renveto/widget/pickerview/listener/CustomListener;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("customListener.Lcom/renveto/widget/pickerview/listener/CustomListener;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cyclic, Cyclic1, Cyclic2 and Cyclic3 are four separate Java fields; setting one here
		/// never changes the others, whatever the Java side later does with them.
		/// </summary>
		[global::Android.Runtime.Register ("cyclic")]
		public bool Cyclic {
			get {
				return _members.InstanceFields.GetBooleanValue ("cyclic.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("cyclic.Z", this, value);
			}
		}

		[global::Android.Runtime.Register ("cyclic1")]
		public bool Cyclic1 {
			get {
				return _members.InstanceFields.GetBooleanValue ("cyclic1.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("cyclic1.Z", this, value);
			}
		}

		[global::Android.Runtime.Register ("cyclic2")]
		public bool Cyclic2 {
			get {
				return _members.InstanceFields.GetBooleanValue ("cyclic2.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("cyclic2.Z", this, value);
			}
		}

		[global::Android.Runtime.Register ("cyclic3")]
		public bool Cyclic3 {
			get {
				return _members.InstanceFields.GetBooleanValue ("cyclic3.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("cyclic3.Z", this, value);
			}
		}

		/// <summary>
		/// The getter wraps the same Java Calendar that the field points to. So changing the
		/// returned object, for example by calling Set on it, changes what the options hold without
		/// calling this setter.
		/// </summary>
		[global::Android.Runtime.Register ("date")]
		public global::Java.Util.Calendar Date {
			get {
				return global::Java.Lang.Object.GetObject<global::Java.Util.Calendar> (_members.InstanceFields.GetObjectValue ("date.Ljava/util/Calendar;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("date.Ljava/util/Calendar;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Holds a reference to a Java ViewGroup; the same ownership pattern as the other object
		/// fields applies, and the view stays referenced from this object until the field is
		/// overwritten.
		/// </summary>
		[global::Android.Runtime.Register ("decorView")]
		public global::Android.Views.ViewGroup DecorView {
			get {
				return global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup> (_members.InstanceFields.GetObjectValue ("decorView.Landroid/view/ViewGroup;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("decorView.Landroid/view/ViewGroup;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[global::Android.Runtime.Register ("dividerColor")]
		public int DividerColor {
			get {
				return _members.InstanceFields.GetInt32Value ("dividerColor.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("dividerColor.I", this, value);
			}
		}

		/// <summary>
		/// The "$" in the descriptor marks DividerType as a nested class of the Java WheelView; the
		/// value travels as an object reference like any other Java object field.
		/// </summary>
		[global::Android.Runtime.Register ("dividerType")]
		public global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.DividerType DividerType {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Contrarywind.View.WheelView.DividerType> (_members.InstanceFields.GetObjectValue ("dividerType.Lcom/renveto/widget/pickerview/contrarywind/view/WheelView$DividerType;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("dividerType.Lcom/renveto/widget/pickerview/contrarywind/view/WheelView$DividerType;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// EndDate and StartDate are separate fields from EndYear and StartYear; nothing in this
		/// class keeps the dates and years consistent with each other.
		/// </summary>
		[global::Android.Runtime.Register ("endDate")]
		public global::Java.Util.Calendar EndDate {
			get {
				return global::Java.Lang.Object.GetObject<global::Java.Util.Calendar> (_members.InstanceFields.GetObjectValue ("endDate.Ljava/util/Calendar;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("endDate.Ljava/util/Calendar;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Plain int field; any range limits on years are not enforced here, so any int value is
		/// stored as given.
		/// </summary>
		[global::Android.Runtime.Register ("endYear")]
		public int EndYear {
			get {
				return _members.InstanceFields.GetInt32Value ("endYear.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("endYear.I", this, value);
			}
		}

		/// <summary>
		/// Typeface is a Java object, so it follows the local reference pattern used for the other
		/// object fields.
		/// </summary>
		[global::Android.Runtime.Register ("font")]
		public global::Android.Graphics.Typeface Font {
			get {
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (_members.InstanceFields.GetObjectValue ("font.Landroid/graphics/Typeface;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("font.Landroid/graphics/Typeface;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// IsCenterLabel, IsDialog, IsLunarCalendar and IsRestoreItem are independent boolean
		/// fields read and written one JNI call at a time.
		/// </summary>
		[global::Android.Runtime.Register ("isCenterLabel")]
		public bool IsCenterLabel {
			get {
				return _members.InstanceFields.GetBooleanValue ("isCenterLabel.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("isCenterLabel.Z", this, value);
			}
		}

		[global::Android.Runtime.Register ("isDialog")]
		public bool IsDialog {
			get {
				return _members.InstanceFields.GetBooleanValue ("isDialog.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("isDialog.Z", this, value);
			}
		}

		[global::Android.Runtime.Register ("isLunarCalendar")]
		public bool IsLunarCalendar {
			get {
				return _members.InstanceFields.GetBooleanValue ("isLunarCalendar.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("isLunarCalendar.Z", this, value);
			}
		}

		[global::Android.Runtime.Register ("isRestoreItem")]
		public bool IsRestoreItem {
			get {
				return _members.InstanceFields.GetBooleanValue ("isRestoreItem.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("isRestoreItem.Z", this, value);
			}
		}

		/// <summary>
		/// String fields are converted at each access: the setter builds a java.lang.String with
		/// NewString, and the getter converts the Java string back into a new managed string. So a
		/// read does not return the same object that was last assigned, and callers should compare
		/// strings with Equals.
		/// </summary>
		[global::Android.Runtime.Register ("label1")]
		public string? Label1 {
			get {
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("label1.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// NewString creates a Java local reference that the finally block below deletes
				// once the field holds its own reference.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("label1.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[global::Android.Runtime.Register ("label2")]
		public string? Label2 {
			get {
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("label2.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("label2.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[global::Android.Runtime.Register ("label3")]
		public string? Label3 {
			get {
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("label3.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("label3.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The Java field names keep their underscores, as the Register attribute and the
		/// descriptor strings show, while the C# property names drop them.
		/// </summary>
		[global::Android.Runtime.Register ("label_day")]
		public string LabelDay {
			get {
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("label_day.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("label_day.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[global::Android.Runtime.Register ("label_hours")]
		public string LabelHours {
			get {
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("label_hours.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("label_hours.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[global::Android.Runtime.Register ("label_minutes")]
		public string LabelMinutes {
			get {
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("label_minutes.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("label_minutes.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[global::Android.Runtime.Register ("label_month")]
		public string LabelMonth {
			get {
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("label_month.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("label_month.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[global::Android.Runtime.Register ("label_seconds")]
		public string LabelSeconds {
			get {
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("label_seconds.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("label_seconds.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[global::Android.Runtime.Register ("label_year")]
		public string LabelYear {
			get {
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("label_year.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("label_year.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Int field; this class only stores the value and does not check it against any resource
		/// table.
		/// </summary>
		[global::Android.Runtime.Register ("layoutRes")]
		public int LayoutRes {
			get {
				return _members.InstanceFields.GetInt32Value ("layoutRes.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("layoutRes.I", this, value);
			}
		}

		/// <summary>
		/// Float fields use the ".F" descriptor, and GetSingleValue maps a Java float to C# float
		/// (System.Single).
		/// </summary>
		[global::Android.Runtime.Register ("lineSpacingMultiplier")]
		public float LineSpacingMultiplier {
			get {
				return _members.InstanceFields.GetSingleValue ("lineSpacingMultiplier.F", this);
			}
			set {
				_members.InstanceFields.SetValue ("lineSpacingMultiplier.F", this, value);
			}
		}

		/// <summary>
		/// Option1, Option2 and Option3 are three independent int fields; this class applies no
		/// bounds to them.
		/// </summary>
		[global::Android.Runtime.Register ("option1")]
		public int Option1 {
			get {
				return _members.InstanceFields.GetInt32Value ("option1.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("option1.I", this, value);
			}
		}

		[global::Android.Runtime.Register ("option2")]
		public int Option2 {
			get {
				return _members.InstanceFields.GetInt32Value ("option2.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("option2.I", this, value);
			}
		}

		[global::Android.Runtime.Register ("option3")]
		public int Option3 {
			get {
				return _members.InstanceFields.GetInt32Value ("option3.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("option3.I", this, value);
			}
		}

		/// <summary>
		/// The change listener and the select listener below are stored in separate fields, so
		/// setting one leaves the other as it was.
		/// </summary>
		[global::Android.Runtime.Register ("optionsSelectChangeListener")]
		public global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListener OptionsSelectChangeListener {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListener> (_members.InstanceFields.GetObjectValue ("optionsSelectChangeListener.Lcom/renveto/widget/pickerview/listener/OnOptionsSelectChangeListener;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("optionsSelectChangeListener.Lcom/renveto/widget/pickerview/listener/OnOptionsSelectChangeListener;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[global::Android.Runtime.Register ("optionsSelectListener")]
		public global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectListener OptionsSelectListener {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectListener> (_members.InstanceFields.GetObjectValue ("optionsSelectListener.Lcom/renveto/widget/pickerview/listener/OnOptionsSelectListener;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("optionsSelectListener.Lcom/renveto/widget/pickerview/listener/OnOptionsSelectListener;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Int field stored as given; the class performs no colour conversion.
		/// </summary>
		[global::Android.Runtime.Register ("outSideColor")]
		public int OutSideColor {
			get {
				return _members.InstanceFields.GetInt32Value ("outSideColor.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("outSideColor.I", this, value);
			}
		}

		/// <summary>
		/// Same Calendar wrapping as Date: the getter returns a wrapper over the stored Java
		/// object, not a copy made by this class.
		/// </summary>
		[global::Android.Runtime.Register ("startDate")]
		public global::Java.Util.Calendar StartDate {
			get {
				return global::Java.Lang.Object.GetObject<global::Java.Util.Calendar> (_members.InstanceFields.GetObjectValue ("startDate.Ljava/util/Calendar;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("startDate.Ljava/util/Calendar;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[global::Android.Runtime.Register ("startYear")]
		public int StartYear {
			get {
				return _members.InstanceFields.GetInt32Value ("startYear.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("startYear.I", this, value);
			}
		}

		/// <summary>
		/// The text colour fields are five independent ints, each written straight to its Java
		/// field.
		/// </summary>
		[global::Android.Runtime.Register ("textColorCancel")]
		public int TextColorCancel {
			get {
				return _members.InstanceFields.GetInt32Value ("textColorCancel.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("textColorCancel.I", this, value);
			}
		}

		[global::Android.Runtime.Register ("textColorCenter")]
		public int TextColorCenter {
			get {
				return _members.InstanceFields.GetInt32Value ("textColorCenter.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("textColorCenter.I", this, value);
			}
		}

		[global::Android.Runtime.Register ("textColorConfirm")]
		public int TextColorConfirm {
			get {
				return _members.InstanceFields.GetInt32Value ("textColorConfirm.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("textColorConfirm.I", this, value);
			}
		}

		[global::Android.Runtime.Register ("textColorOut")]
		public int TextColorOut {
			get {
				return _members.InstanceFields.GetInt32Value ("textColorOut.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("textColorOut.I", this, value);
			}
		}

		[global::Android.Runtime.Register ("textColorTitle")]
		public int TextColorTitle {
			get {
				return _members.InstanceFields.GetInt32Value ("textColorTitle.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("textColorTitle.I", this, value);
			}
		}

		/// <summary>
		/// Same string conversion as the label fields: a Java string is created on set and a new
		/// managed string is built on each get.
		/// </summary>
		[global::Android.Runtime.Register ("textContentCancel")]
		public string TextContentCancel {
			get {
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("textContentCancel.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("textContentCancel.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[global::Android.Runtime.Register ("textContentConfirm")]
		public string TextContentConfirm {
			get {
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("textContentConfirm.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("textContentConfirm.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[global::Android.Runtime.Register ("textContentTitle")]
		public string? TextContentTitle {
			get {
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("textContentTitle.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("textContentTitle.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Int field passed through unchanged to the Java object.
		/// </summary>
		[global::Android.Runtime.Register ("textGravity")]
		public int TextGravity {
			get {
				return _members.InstanceFields.GetInt32Value ("textGravity.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("textGravity.I", this, value);
			}
		}

		/// <summary>
		/// TextSizeContent, TextSizeSubmitCancel and TextSizeTitle are separate int fields with no
		/// shared scaling applied here.
		/// </summary>
		[global::Android.Runtime.Register ("textSizeContent")]
		public int TextSizeContent {
			get {
				return _members.InstanceFields.GetInt32Value ("textSizeContent.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("textSizeContent.I", this, value);
			}
		}

		[global::Android.Runtime.Register ("textSizeSubmitCancel")]
		public int TextSizeSubmitCancel {
			get {
				return _members.InstanceFields.GetInt32Value ("textSizeSubmitCancel.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("textSizeSubmitCancel.I", this, value);
			}
		}

		[global::Android.Runtime.Register ("textSizeTitle")]
		public int TextSizeTitle {
			get {
				return _members.InstanceFields.GetInt32Value ("textSizeTitle.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("textSizeTitle.I", this, value);
			}
		}

		/// <summary>
		/// Follows the same reference pattern as the other listeners; the Java field keeps the
		/// listener reachable after the setter returns.
		/// </summary>
		[global::Android.Runtime.Register ("timeSelectChangeListener")]
		public global::Com.Renveto.Widget.Pickerview.Listener.IOnTimeSelectChangeListener TimeSelectChangeListener {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Listener.IOnTimeSelectChangeListener> (_members.InstanceFields.GetObjectValue ("timeSelectChangeListener.Lcom/renveto/widget/pickerview/listener/OnTimeSelectChangeListener;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("timeSelectChangeListener.Lcom/renveto/widget/pickerview/listener/OnTimeSelectChangeListener;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[global::Android.Runtime.Register ("timeSelectListener")]
		public global::Com.Renveto.Widget.Pickerview.Listener.IOnTimeSelectListener TimeSelectListener {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Renveto.Widget.Pickerview.Listener.IOnTimeSelectListener> (_members.InstanceFields.GetObjectValue ("timeSelectListener.Lcom/renveto/widget/pickerview/listener/OnTimeSelectListener;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("timeSelectListener.Lcom/renveto/widget/pickerview/listener/OnTimeSelectListener;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// "[Z" is the JNI descriptor for boolean[]. The getter turns the array handle into an
		/// IList&lt;bool&gt;, and the setter turns the list into a Java boolean array local
		/// reference, stores it, and then deletes that local reference.
		/// </summary>
		[global::Android.Runtime.Register ("type")]
		public global::System.Collections.Generic.IList<bool> Type {
			get {
				return global::Android.Runtime.JavaArray<bool>.FromJniHandle (_members.InstanceFields.GetObjectValue ("type.[Z", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaArray<bool>.ToLocalJniHandle (value);
				try {
					// The setter replaces the whole Java array, so after a set the array length
					// equals the Count of the list that was passed in.
					_members.InstanceFields.SetValue ("type.[Z", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The x_offset fields for day, hours, minutes, month, one, seconds, three, two and year
		/// are independent ints, each read and written with its own JNI field access.
		/// </summary>
		[global::Android.Runtime.Register ("x_offset_day")]
		public int XOffsetDay {
			get {
				return _members.InstanceFields.GetInt32Value ("x_offset_day.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("x_offset_day.I", this, value);
			}
		}

		[global::Android.Runtime.Register ("x_offset_hours")]
		public int XOffsetHours {
			get {
				return _members.InstanceFields.GetInt32Value ("x_offset_hours.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("x_offset_hours.I", this, value);
			}
		}

		[global::Android.Runtime.Register ("x_offset_minutes")]
		public int XOffsetMinutes {
			get {
				return _members.InstanceFields.GetInt32Value ("x_offset_minutes.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("x_offset_minutes.I", this, value);
			}
		}

		[global::Android.Runtime.Register ("x_offset_month")]
		public int XOffsetMonth {
			get {
				return _members.InstanceFields.GetInt32Value ("x_offset_month.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("x_offset_month.I", this, value);
			}
		}

		/// <summary>
		/// XOffsetOne, XOffsetTwo and XOffsetThree sit beside the date and time offsets as separate
		/// fields; writing one never changes another.
		/// </summary>
		[global::Android.Runtime.Register ("x_offset_one")]
		public int XOffsetOne {
			get {
				return _members.InstanceFields.GetInt32Value ("x_offset_one.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("x_offset_one.I", this, value);
			}
		}

		[global::Android.Runtime.Register ("x_offset_seconds")]
		public int XOffsetSeconds {
			get {
				return _members.InstanceFields.GetInt32Value ("x_offset_seconds.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("x_offset_seconds.I", this, value);
			}
		}

		[global::Android.Runtime.Register ("x_offset_three")]
		public int XOffsetThree {
			get {
				return _members.InstanceFields.GetInt32Value ("x_offset_three.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("x_offset_three.I", this, value);
			}
		}

		[global::Android.Runtime.Register ("x_offset_two")]
		public int XOffsetTwo {
			get {
				return _members.InstanceFields.GetInt32Value ("x_offset_two.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("x_offset_two.I", this, value);
			}
		}

		/// <summary>
		/// Last of the offset fields; like the rest, it is stored exactly as given.
		/// </summary>
		[global::Android.Runtime.Register ("x_offset_year")]
		public int XOffsetYear {
			get {
				return _members.InstanceFields.GetInt32Value ("x_offset_year.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("x_offset_year.I", this, value);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renveto.widget.pickerview.configure']/class[@name='PickerOptions']/constructor[@name='PickerOptions' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register (".ctor", "(I)V", "")]
		public unsafe PickerOptions (int buildType) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor runs first with a null handle. If a handle is already attached
			// by the time it returns, a Java object exists for this instance and nothing more is
			// created; otherwise the steps below allocate and construct a new Java object.
			if (Handle != IntPtr.Zero)
				return;

			// One JNI argument slot on the stack, which is why the constructor is unsafe; it holds
			// buildType for the "(I)V" constructor, meaning one int parameter and a void return.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (buildType);
			// GetType() is passed instead of typeof(PickerOptions) so that a managed subclass gets
			// its own Java class allocated instead of the base one.
			var __r = _members.InstanceMethods.StartCreateInstance ("(I)V", GetType (), __args);
			// The handle is bound to this wrapper before the Java constructor runs, so the managed
			// peer is already in place when FinishCreateInstance invokes it with the same
			// arguments.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(I)V", this, __args);
		}

		/// <summary>
		/// Used to wrap an existing Java reference; transfer says whether the wrapper takes
		/// ownership of that reference or leaves it with the caller.
		/// </summary>
		protected PickerOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
