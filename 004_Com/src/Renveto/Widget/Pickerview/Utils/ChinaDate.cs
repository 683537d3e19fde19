/*
 * Exposes a Java class's static date and text methods to C#. Each call builds a key made of the
 * Java method name and its JNI signature, packs the arguments into a stack-allocated array and
 * invokes the static method through the shared _members table. Object results are converted to
 * managed values: strings through JNIEnv.GetString, long[] through JNIEnv.GetArray, and ArrayList
 * results through JavaList<string>. Int results are returned as they are. The local reference of
 * each object result is handed over with TransferLocalRef, so none is left pending in the JNI
 * frame.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Renveto.Widget.Pickerview.Utils
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='ChinaDate']"
	[global::Android.Runtime.Register ("com/renveto/widget/pickerview/utils/ChinaDate", DoNotGenerateAcw=true)]
	public class ChinaDate : global::Java.Lang.Object {
		/// <summary>
		/// Every member call in the class goes through this table, keyed by the Java class name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/pickerview/utils/ChinaDate", typeof (ChinaDate));
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass stores the resolved class in java_class_handle. Later reads reuse it
				// instead of searching again.
				return JNIEnv.FindClass ("com/renveto/widget/pickerview/utils/ChinaDate", ref java_class_handle);
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ChinaDate); }
		}

		/// <summary>
		/// Wraps an existing Java object. The transfer argument decides whether this wrapper takes
		/// over the reference.
		/// </summary>
		protected ChinaDate (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='ChinaDate']/constructor[@name='ChinaDate' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ChinaDate () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If the handle is already set, a peer exists and no second Java object must be
			// created.
			if (Handle != IntPtr.Zero)
				return;

			// Allocates a Java instance for the actual runtime type, which may be a subclass. The
			// handle is adopted before the Java constructor runs in FinishCreateInstance.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='ChinaDate']/method[@name='getCurrentLunarDate' and count(parameter)=0]"
		public static unsafe string CurrentLunarDate {
			[Register ("getCurrentLunarDate", "()Ljava/lang/String;", "")]
			get {
				// A static getter with no arguments, so null is passed as the argument pointer.
				const string __id = "getCurrentLunarDate.()Ljava/lang/String;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='ChinaDate']/method[@name='AnimalsYear' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("AnimalsYear", "(I)Ljava/lang/String;", "")]
		public static unsafe string AnimalsYear (int y)
		{
			// One int argument goes into slot 0. The Java string result is converted and its local
			// reference released by GetString.
			const string __id = "AnimalsYear.(I)Ljava/lang/String;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (y);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='ChinaDate']/method[@name='calElement' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("calElement", "(III)[J", "")]
		public static unsafe long[] CalElement (int y, int m, int d)
		{
			// The three ints are passed in the order y, m, d. The returned Java long array is
			// converted to a managed long[] whose length is decided on the Java side.
			const string __id = "calElement.(III)[J";
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (y);
			__args [1] = new JniArgumentValue (m);
			__args [2] = new JniArgumentValue (d);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return (long[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (long));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='ChinaDate']/method[@name='cyclical' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("cyclical", "(I)Ljava/lang/String;", "")]
		public static unsafe string Cyclical (int y)
		{
			// Same pattern as AnimalsYear, with the int passed as-is and a string result.
			const string __id = "cyclical.(I)Ljava/lang/String;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (y);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='ChinaDate']/method[@name='getChinaDate' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getChinaDate", "(I)Ljava/lang/String;", "")]
		public static unsafe string GetChinaDate (int day)
		{
			// The day value is passed unchanged. No range check happens on the managed side.
			const string __id = "getChinaDate.(I)Ljava/lang/String;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (day);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='ChinaDate']/method[@name='getLunarDays' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getLunarDays", "(I)Ljava/util/ArrayList;", "")]
		public static unsafe global::System.Collections.Generic.IList<string> GetLunarDays (int maxDay)
		{
			// The Java ArrayList result is exposed as IList<string> through JavaList<string>,
			// which takes over the returned local reference.
			const string __id = "getLunarDays.(I)Ljava/util/ArrayList;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maxDay);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='ChinaDate']/method[@name='getLunarYearText' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getLunarYearText", "(I)Ljava/lang/String;", "")]
		public static unsafe string GetLunarYearText (int lunarYear)
		{
			// Passes lunarYear as the only argument and converts the returned Java string.
			const string __id = "getLunarYearText.(I)Ljava/lang/String;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (lunarYear);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='ChinaDate']/method[@name='getMonths' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getMonths", "(I)Ljava/util/ArrayList;", "")]
		public static unsafe global::System.Collections.Generic.IList<string> GetMonths (int year)
		{
			// Returns the Java ArrayList for the given year as an IList<string>.
			const string __id = "getMonths.(I)Ljava/util/ArrayList;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (year);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='ChinaDate']/method[@name='getYears' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("getYears", "(II)Ljava/util/ArrayList;", "")]
		public static unsafe global::System.Collections.Generic.IList<string> GetYears (int startYear, int endYear)
		{
			// Two arguments in order. For example, GetYears(2000, 2010) fills slot 0 with 2000 and
			// slot 1 with 2010. Nothing here checks that startYear is not greater than endYear.
			const string __id = "getYears.(II)Ljava/util/ArrayList;";
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (startYear);
			__args [1] = new JniArgumentValue (endYear);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='ChinaDate']/method[@name='leapDays' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("leapDays", "(I)I", "")]
		public static unsafe int LeapDays (int y)
		{
			// A primitive result, so InvokeInt32Method returns the int directly and there is no
			// reference to release.
			const string __id = "leapDays.(I)I";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (y);
			var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='ChinaDate']/method[@name='leapMonth' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("leapMonth", "(I)I", "")]
		public static unsafe int LeapMonth (int y)
		{
			// Same int-in, int-out pattern as LeapDays. This is a separate Java method from
			// LunarCalendar.LeapMonth.
			const string __id = "leapMonth.(I)I";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (y);
			var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='ChinaDate']/method[@name='monthDays' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("monthDays", "(II)I", "")]
		public static unsafe int MonthDays (int y, int m)
		{
			// Passes y and m in that order and returns the Java int unchanged.
			const string __id = "monthDays.(II)I";
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (y);
			__args [1] = new JniArgumentValue (m);
			var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='ChinaDate']/method[@name='oneDay' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("oneDay", "(III)Ljava/lang/String;", "")]
		public static unsafe string OneDay (int year, int month, int day)
		{
			// The arguments go in the order year, month, day, and the string result is converted
			// as in the other methods.
			const string __id = "oneDay.(III)Ljava/lang/String;";
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (year);
			__args [1] = new JniArgumentValue (month);
			__args [2] = new JniArgumentValue (day);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
