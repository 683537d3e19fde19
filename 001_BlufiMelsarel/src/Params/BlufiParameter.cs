/*
 * Exposes the Java BlufiParameter class as an abstract .NET type holding protocol constants and
 * three UUID properties read from Java static fields. It also defines an obsolete alias registered
 * to the same Java class.
 */
using System;
using System.Linq;
using Android.Runtime;
using Java.Interop;
using Blufi.Melsarel.Params;








namespace Blufi.Melsarel.Params {
	// Metadata.xml XPath class reference: path="/api/package[@name='blufi.melsarel.params']/class[@name='BlufiParameter']"
	[Register ("blufi/melsarel/params/BlufiParameter", DoNotGenerateAcw=true)]
	public abstract class BlufiParameter : Java.Lang.Object {
	

		/// <summary>
		/// Direction codes: 1 for input and 0 for output.
		/// </summary>
		[Register ("DIRECTION_INPUT")]
		public const int DirectionInput = (int) 1;

		[Register ("DIRECTION_OUTPUT")]
		public const int DirectionOutput = (int) 0;

		/// <summary>
		/// Declared sbyte because the matching Java fields are of type byte.
		/// </summary>
		[Register ("NEG_SET_SEC_ALL_DATA")]
		public const sbyte NegSetSecAllData = (sbyte) 1;

		[Register ("NEG_SET_SEC_TOTAL_LEN")]
		public const sbyte NegSetSecTotalLen = (sbyte) 0;

		[Register ("OP_MODE_NULL")]
		public const int OpModeNull = (int) 0;

		[Register ("OP_MODE_SOFTAP")]
		public const int OpModeSoftap = (int) 2;

		[Register ("OP_MODE_STA")]
		public const int OpModeSta = (int) 1;

		/// <summary>
		/// The value 3 equals OpModeSta (1) OR OpModeSoftap (2).
		/// </summary>
		[Register ("OP_MODE_STASOFTAP")]
		public const int OpModeStasoftap = (int) 3;

		[Register ("SOFTAP_SECURITY_OPEN")]
		public const int SoftapSecurityOpen = (int) 0;

		[Register ("SOFTAP_SECURITY_WEP")]
		public const int SoftapSecurityWep = (int) 1;

		[Register ("SOFTAP_SECURITY_WPA")]
		public const int SoftapSecurityWpa = (int) 2;

		[Register ("SOFTAP_SECURITY_WPA2")]
		public const int SoftapSecurityWpa2 = (int) 3;

		[Register ("SOFTAP_SECURITY_WPA_WPA2")]
		public const int SoftapSecurityWpaWpa2 = (int) 4;

		/// <summary>
		/// With an internal constructor, code outside this assembly cannot derive from the class.
		/// </summary>
		internal BlufiParameter ()
		{
		}

		// The following are fields from: blufi.melsarel.params.BlufiParameter
		[Register ("UUID_NOTIFICATION_CHARACTERISTIC")]
		public static global::Java.Util.UUID UuidNotificationCharacteristic {
			// Each read fetches the static field by name and JNI type signature, then wraps the
			// returned local reference, which TransferLocalRef hands to the wrapper. Nothing is
			// cached, so every access makes a new JNI call.
			get { return global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (_members.StaticFields.GetObjectValue ("UUID_NOTIFICATION_CHARACTERISTIC.Ljava/util/UUID;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("UUID_SERVICE")]
		public static global::Java.Util.UUID UuidService {
			get { return global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (_members.StaticFields.GetObjectValue ("UUID_SERVICE.Ljava/util/UUID;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("UUID_WRITE_CHARACTERISTIC")]
		public static global::Java.Util.UUID UuidWriteCharacteristic {
			get { return global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (_members.StaticFields.GetObjectValue ("UUID_WRITE_CHARACTERISTIC.Ljava/util/UUID;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		/// <summary>
		/// Member table shared by the three static UUID field reads above.
		/// </summary>
		static readonly JniPeerMembers _members = new JniPeerMembers ("blufi/melsarel/params/BlufiParameter", typeof (BlufiParameter));
	}

	// This class is obsolete. Use 'BlufiParameter' type instead
	[global::System.ObsoleteAttribute (@"Use the 'BlufiParameter' type. This type will be removed in a future release.")]
	[global::Android.Runtime.RegisterAttribute ("blufi/melsarel/params/BlufiParameter", DoNotGenerateAcw=true)]
	public abstract class BlufiParameterConsts : global::Blufi.Melsarel.Params.BlufiParameter {
	
		/// <summary>
		/// With a private constructor, no outside type can create or derive from the alias; it only
		/// serves to reach the inherited constants under the old name.
		/// </summary>
		private BlufiParameterConsts ()
		{
		}
	}
}
