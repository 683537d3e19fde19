/*
 * Exposes a Java class's static fields as static .NET properties. Every property except the
 * StrokeWidth constant reads the Java static field over JNI on each access, and writes it where a
 * setter exists. Values are therefore shared with Java code and never cached on the managed side.
 * All members besides the constructors are static, so they can be used without creating an
 * instance.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Renveto.Widget.Gdmapkit {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='GDConst']"
	[global::Android.Runtime.Register ("com/renveto/widget/gdmapkit/GDConst", DoNotGenerateAcw=true)]
	public class GDConst : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='GDConst']/field[@name='FILL_COLOR']"
		[Register ("FILL_COLOR")]
		public static int FillColor {
			get {
				// Read from Java on every access. FillColor and StrokeColor are get-only here, so
				// C# cannot change them.
				return _members.StaticFields.GetInt32Value ("FILL_COLOR.I");
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='GDConst']/field[@name='STROKE_COLOR']"
		[Register ("STROKE_COLOR")]
		public static int StrokeColor {
			get {
				return _members.StaticFields.GetInt32Value ("STROKE_COLOR.I");
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='GDConst']/field[@name='STROKE_WIDTH']"
		[Register ("STROKE_WIDTH")]
		public const float StrokeWidth = (float) 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='GDConst']/field[@name='bMyHomeSet']"
		[Register ("bMyHomeSet")]
		public static bool BMyHomeSet {
			get {
				// The ".Z" suffix is the JNI type code for boolean. The other keys use D for
				// double, F for float and Ljava/lang/String; for strings, and each code must match
				// the Java field's declared type.
				return _members.StaticFields.GetBooleanValue ("bMyHomeSet.Z");
			}
			set {
				_members.StaticFields.SetValue ("bMyHomeSet.Z", value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='GDConst']/field[@name='myHomeLatitude']"
		[Register ("myHomeLatitude")]
		public static double MyHomeLatitude {
			get {
				// Stored as a Java double. No range check is made here, so any value is written
				// exactly as given.
				return _members.StaticFields.GetDoubleValue ("myHomeLatitude.D");
			}
			set {
				// Latitude and longitude are separate fields, so changing both takes two writes.
				_members.StaticFields.SetValue ("myHomeLatitude.D", value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='GDConst']/field[@name='myHomeLongitude']"
		[Register ("myHomeLongitude")]
		public static double MyHomeLongitude {
			get {
				return _members.StaticFields.GetDoubleValue ("myHomeLongitude.D");
			}
			set {
				_members.StaticFields.SetValue ("myHomeLongitude.D", value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='GDConst']/field[@name='myHomeRadiusRange']"
		[Register ("myHomeRadiusRange")]
		public static float MyHomeRadiusRange {
			get {
				// Stored as a Java float, so a double value has to be narrowed before assignment.
				return _members.StaticFields.GetSingleValue ("myHomeRadiusRange.F");
			}
			set {
				_members.StaticFields.SetValue ("myHomeRadiusRange.F", value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='GDConst']/field[@name='myTitleName']"
		[Register ("myTitleName")]
		public static string MyTitleName {
			get {
				// GetString converts the Java string into a managed string. TransferLocalRef lets
				// it release the local reference produced by the field read.
				return JNIEnv.GetString (_members.StaticFields.GetObjectValue ("myTitleName.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Makes a new Java string from value and stores it in the static field. The local
				// reference is deleted in finally even if SetValue throws; the field keeps its own
				// reference.
				IntPtr __dest = JNIEnv.NewString (value);
				try { _members.StaticFields.SetValue ("myTitleName.Ljava/lang/String;", new JniObjectReference (__dest)); } finally {
					JNIEnv.DeleteLocalRef (__dest);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='GDConst']/field[@name='saveButtonName']"
		[Register ("saveButtonName")]
		public static string SaveButtonName {
			get {
				return JNIEnv.GetString (_members.StaticFields.GetObjectValue ("saveButtonName.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Same create, store and release sequence as MyTitleName.
				IntPtr __dest = JNIEnv.NewString (value);
				try { _members.StaticFields.SetValue ("saveButtonName.Ljava/lang/String;", new JniObjectReference (__dest)); } finally {
					JNIEnv.DeleteLocalRef (__dest);
				}
			}
		}

		/// <summary>
		/// Caches the class handle and the static field IDs that the keys above are looked up in.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/gdmapkit/GDConst", typeof (GDConst));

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
		/// Used by the runtime to wrap an existing Java instance without running a Java
		/// constructor.
		/// </summary>
		protected GDConst (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renveto.widget.gdmapkit']/class[@name='GDConst']/constructor[@name='GDConst' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe GDConst () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already bound, no second instance is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = null;
				// StartCreateInstance yields a Java object for the runtime type, SetHandle binds
				// it to this peer, and FinishCreateInstance then completes construction with the
				// ()V signature.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, __args);
			} finally {
			}
		}
	}
}
