/*
 * Exposes a Java class's static date conversion methods to C#. Each method packs its ints and
 * booleans into a stack-allocated argument array, looks up the Java static method by its name and
 * JNI signature through _members, and converts int[] results into managed arrays. The MaxYear and
 * MinYear constants are compile-time values, so their numbers are copied into calling code. No
 * method in this class checks its arguments against them.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renveto.Widget.Pickerview.Utils
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='LunarCalendar']"
	[global::Android.Runtime.Register ("com/renveto/widget/pickerview/utils/LunarCalendar", DoNotGenerateAcw=true)]
	public class LunarCalendar : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='LunarCalendar']/field[@name='MAX_YEAR']"
		[Register ("MAX_YEAR")]
		public const int MaxYear = 2099;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='LunarCalendar']/field[@name='MIN_YEAR']"
		[Register ("MIN_YEAR")]
		public const int MinYear = 1900;
		/// <summary>
		/// Shared lookup table for every static call and for instance creation in this class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renveto/widget/pickerview/utils/LunarCalendar", typeof (LunarCalendar));
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Resolves the Java class once and caches it in java_class_handle for later reads.
				return JNIEnv.FindClass ("com/renveto/widget/pickerview/utils/LunarCalendar", ref java_class_handle);
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (LunarCalendar); }
		}

		/// <summary>
		/// Used to wrap an existing Java object rather than create a new one.
		/// </summary>
		protected LunarCalendar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='LunarCalendar']/constructor[@name='LunarCalendar' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe LunarCalendar () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a peer handle already exists.
			if (Handle != IntPtr.Zero)
				return;

			// Creates the Java object for the actual runtime type, takes over its local reference,
			// then runs the "()V" constructor.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='LunarCalendar']/method[@name='daysInMonth' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("daysInMonth", "(II)I", "")]
		public static unsafe int DaysInMonth (int year, int month)
		{
			// The two-argument overload maps to the "(II)I" signature. The three-argument overload
			// below is a separate Java method chosen by its "(IIZ)I" signature.
			const string __id = "daysInMonth.(II)I";
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (year);
			__args [1] = new JniArgumentValue (month);
			var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='LunarCalendar']/method[@name='daysInMonth' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='boolean']]"
		[Register ("daysInMonth", "(IIZ)I", "")]
		public static unsafe int DaysInMonth (int year, int month, bool leap)
		{
			// The bool is marshalled as a JNI boolean in slot 2.
			const string __id = "daysInMonth.(IIZ)I";
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (year);
			__args [1] = new JniArgumentValue (month);
			__args [2] = new JniArgumentValue (leap);
			var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='LunarCalendar']/method[@name='leapMonth' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("leapMonth", "(I)I", "")]
		public static unsafe int LeapMonth (int year)
		{
			// Returns the Java int as it is. It is distinct from ChinaDate.LeapMonth, which calls
			// a different class.
			const string __id = "leapMonth.(I)I";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (year);
			var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='LunarCalendar']/method[@name='lunarToSolar' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='boolean']]"
		[Register ("lunarToSolar", "(IIIZ)[I", "")]
		public static unsafe int[] LunarToSolar (int year, int month, int monthDay, bool isLeapMonth)
		{
			// Four arguments in the order year, month, monthDay, isLeapMonth.
			const string __id = "lunarToSolar.(IIIZ)[I";
			var __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (year);
			__args [1] = new JniArgumentValue (month);
			__args [2] = new JniArgumentValue (monthDay);
			__args [3] = new JniArgumentValue (isLeapMonth);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// The Java int array is converted to a managed int[]. Its length and the meaning of
			// each element come from the Java side.
			return (int[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (int));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='LunarCalendar']/method[@name='solarToLunar' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("solarToLunar", "(III)[I", "")]
		public static unsafe int[] SolarToLunar (int year, int month, int monthDay)
		{
			// Takes three ints and returns the Java int array converted to int[], in the same way
			// as LunarToSolar.
			const string __id = "solarToLunar.(III)[I";
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (year);
			__args [1] = new JniArgumentValue (month);
			__args [2] = new JniArgumentValue (monthDay);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return (int[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (int));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renveto.widget.pickerview.utils']/class[@name='LunarCalendar']/method[@name='solarToLunarDeprecated' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("solarToLunarDeprecated", "(III)[I", "")]
		[System.Obsolete ("deprecated")]
		public static unsafe int[] SolarToLunarDeprecated (int year, int month, int monthDay)
		{
			// Calls a separate Java method with the same signature shape as SolarToLunar. The
			// Obsolete attribute makes the C# compiler warn each caller.
			const string __id = "solarToLunarDeprecated.(III)[I";
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (year);
			__args [1] = new JniArgumentValue (month);
			__args [2] = new JniArgumentValue (monthDay);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return (int[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (int));
		}
	}
}
