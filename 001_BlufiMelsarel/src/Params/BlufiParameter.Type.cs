/*
 * Exposes the Java class BlufiParameter$Type and its nested Ctrl and Data classes to .NET, mostly
 * as integer constants that name frame types and subtypes. Ctrl and Data each carry a PackageValue
 * (0 and 1) that marks the frame type, plus subtype codes. The subtype codes overlap between the
 * two, so a subtype only means something when paired with its PackageValue. Each of the three
 * classes keeps its own static member table, which its properties use to find the Java class and
 * its parameterless constructor uses to build the Java object.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Blufi.Melsarel.Params;








namespace Blufi.Melsarel.Params {
	// Metadata.xml XPath class reference: path="/api/package[@name='blufi.melsarel.params']/class[@name='BlufiParameter.Type']"
	[Register ("blufi/melsarel/params/BlufiParameter$Type", DoNotGenerateAcw=true)]
	public sealed class BlufiParameterType
		: global::Java.Lang.Object
	{

		/// <summary>
		/// Native handle of the Java class, read from _members so every lookup shares one class
		/// reference.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns this type's member table so base-class JNI calls resolve against
		/// BlufiParameter$Type instead of java.lang.Object.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base class which Java class and managed type
		/// this wrapper is bound to. Both come from _members, so they cannot drift apart.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes over the given
		/// reference or leaves it with the caller.
		/// </summary>
		internal BlufiParameterType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='blufi.melsarel.params']/class[@name='BlufiParameter.Type']/constructor[@name='BlufiParameter.Type' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BlufiParameterType () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early if a Java object is already attached to this instance, so a second one
			// is never built for it.
			if (Handle != IntPtr.Zero)
				return;

			try {


				JniObjectReference o;
				// Three steps run in order. StartCreateInstance allocates the Java object for the
				// ()V constructor and returns a local reference. SetHandle with TransferLocalRef
				// takes ownership of that reference. FinishCreateInstance then runs the
				// constructor on the now-bound object.
				o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// The '$' in the JNI name marks a nested Java class. The field is static and shared by
		/// every instance, so class_ref and the constructors all resolve the same Java class.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("blufi/melsarel/params/BlufiParameter$Type", typeof (BlufiParameterType));

		// Metadata.xml XPath class reference: path="/api/package[@name='blufi.melsarel.params']/class[@name='BlufiParameter.Type.Ctrl']"
		[Register ("blufi/melsarel/params/BlufiParameter$Type$Ctrl", DoNotGenerateAcw=true)]
		public sealed class Ctrl : global::Java.Lang.Object {

			/// <summary>
			/// As C# constants, these values are copied into calling code at build time; each
			/// Register name links the constant to its Java field. PackageValue 0 marks control
			/// frames, and the Ctrl subtypes below use each value from 0 to 9 exactly once.
			/// </summary>
			[Register ("PACKAGE_VALUE")]
			public const int PackageValue = (int) 0;

			/// <summary>
			/// SubtypeAck has the same value, 0, as Data.SubtypeNeg, so only PackageValue tells the
			/// two apart.
			/// </summary>
			[Register ("SUBTYPE_ACK")]
			public const int SubtypeAck = (int) 0;

			[Register ("SUBTYPE_CLOSE_CONNECTION")]
			public const int SubtypeCloseConnection = (int) 8;

			[Register ("SUBTYPE_CONNECT_WIFI")]
			public const int SubtypeConnectWifi = (int) 3;

			[Register ("SUBTYPE_DEAUTHENTICATE")]
			public const int SubtypeDeauthenticate = (int) 6;

			[Register ("SUBTYPE_DISCONNECT_WIFI")]
			public const int SubtypeDisconnectWifi = (int) 4;

			[Register ("SUBTYPE_GET_VERSION")]
			public const int SubtypeGetVersion = (int) 7;

			[Register ("SUBTYPE_GET_WIFI_LIST")]
			public const int SubtypeGetWifiList = (int) 9;

			[Register ("SUBTYPE_GET_WIFI_STATUS")]
			public const int SubtypeGetWifiStatus = (int) 5;

			[Register ("SUBTYPE_SET_OP_MODE")]
			public const int SubtypeSetOpMode = (int) 2;

			[Register ("SUBTYPE_SET_SEC_MODE")]
			public const int SubtypeSetSecMode = (int) 1;

			/// <summary>
			/// Same wiring as the outer class, except every member here resolves against
			/// BlufiParameter$Type$Ctrl.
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

			internal Ctrl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='blufi.melsarel.params']/class[@name='BlufiParameter.Type.Ctrl']/constructor[@name='BlufiParameter.Type.Ctrl' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Ctrl () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// As in the outer constructor, this skips creation when a Java object is already
				// attached.
				if (Handle != IntPtr.Zero)
					return;

				try {


					JniObjectReference o;
					// The same allocate, bind and construct sequence as the outer class, run
					// against the Ctrl Java class.
					o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
					SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				} finally {
				}
			}

			/// <summary>
			/// Ctrl keeps its own member table; sharing the outer _members would bind Ctrl
			/// instances to the outer Java class.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("blufi/melsarel/params/BlufiParameter$Type$Ctrl", typeof (Ctrl));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='blufi.melsarel.params']/class[@name='BlufiParameter.Type.Data']"
		[Register ("blufi/melsarel/params/BlufiParameter$Type$Data", DoNotGenerateAcw=true)]
		public sealed class Data
			: global::Java.Lang.Object
		{

			/// <summary>
			/// PackageValue 1 marks data frames, and the Data subtypes use each value from 0 to 19
			/// exactly once.
			/// </summary>
			[Register ("PACKAGE_VALUE")]
			public const int PackageValue = (int) 1;

			[Register ("SUBTYPE_CA_CERTIFICATION")]
			public const int SubtypeCaCertification = (int) 10;

			[Register ("SUBTYPE_CLIENT_CERTIFICATION")]
			public const int SubtypeClientCertification = (int) 11;

			[Register ("SUBTYPE_CLIENT_PRIVATE_KEY")]
			public const int SubtypeClientPrivateKey = (int) 13;

			[Register ("SUBTYPE_CUSTOM_DATA")]
			public const int SubtypeCustomData = (int) 19;

			[Register ("SUBTYPE_ERROR")]
			public const int SubtypeError = (int) 18;

			[Register ("SUBTYPE_NEG")]
			public const int SubtypeNeg = (int) 0;

			[Register ("SUBTYPE_SERVER_CERTIFICATION")]
			public const int SubtypeServerCertification = (int) 12;

			[Register ("SUBTYPE_SERVER_PRIVATE_KEY")]
			public const int SubtypeServerPrivateKey = (int) 14;

			/// <summary>
			/// The SoftAP and STA subtypes 1 to 8 overlap numerically with the Ctrl subtypes; for
			/// example, 3 is SubtypeStaWifiPassword here and SubtypeConnectWifi in Ctrl.
			/// </summary>
			[Register ("SUBTYPE_SOFTAP_AUTH_MODE")]
			public const int SubtypeSoftapAuthMode = (int) 7;

			[Register ("SUBTYPE_SOFTAP_CHANNEL")]
			public const int SubtypeSoftapChannel = (int) 8;

			[Register ("SUBTYPE_SOFTAP_MAX_CONNECTION_COUNT")]
			public const int SubtypeSoftapMaxConnectionCount = (int) 6;

			[Register ("SUBTYPE_SOFTAP_WIFI_PASSWORD")]
			public const int SubtypeSoftapWifiPassword = (int) 5;

			[Register ("SUBTYPE_SOFTAP_WIFI_SSID")]
			public const int SubtypeSoftapWifiSsid = (int) 4;

			[Register ("SUBTYPE_STA_WIFI_BSSID")]
			public const int SubtypeStaWifiBssid = (int) 1;

			[Register ("SUBTYPE_STA_WIFI_PASSWORD")]
			public const int SubtypeStaWifiPassword = (int) 3;

			[Register ("SUBTYPE_STA_WIFI_SSID")]
			public const int SubtypeStaWifiSsid = (int) 2;

			[Register ("SUBTYPE_USERNAME")]
			public const int SubtypeUsername = (int) 9;

			[Register ("SUBTYPE_VERSION")]
			public const int SubtypeVersion = (int) 16;

			[Register ("SUBTYPE_WIFI_CONNECTION_STATE")]
			public const int SubtypeWifiConnectionState = (int) 15;

			[Register ("SUBTYPE_WIFI_LIST")]
			public const int SubtypeWifiList = (int) 17;

			/// <summary>
			/// Same member-table wiring, here for BlufiParameter$Type$Data.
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

			internal Data (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='blufi.melsarel.params']/class[@name='BlufiParameter.Type.Data']/constructor[@name='BlufiParameter.Type.Data' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Data () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Returns early if a Java object is already attached, as in the other
				// constructors.
				if (Handle != IntPtr.Zero)
					return;

				try {


					JniObjectReference o;
					// Allocates the Java object, takes ownership of its local reference, then runs
					// the ()V constructor, in that order.
					o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
					SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				} finally {
				}
			}

			/// <summary>
			/// Data's own member table, keyed by the nested Java class name.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("blufi/melsarel/params/BlufiParameter$Type$Data", typeof (Data));
		}
	}
}
