/*
 * Gives C# peer types for the Java WeatherSearch and WeatherSearchQuery classes and for the
 * listener interface nested in WeatherSearch. Both classes follow one pattern. A static
 * peer-members object named for the Java class feeds class_ref, the JniPeerMembers override and
 * the threshold pair. A protected handle constructor lets the runtime wrap Java instances it
 * receives.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Services.Weather {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.weather']/class[@name='WeatherSearch']"
	[global::Android.Runtime.Register ("com/amap/api/services/weather/WeatherSearch", DoNotGenerateAcw=true)]
	public partial class WeatherSearch : global::Java.Lang.Object {
		/// <summary>
		/// Shared by all WeatherSearch peers, while WeatherSearchQuery keeps its own, so members
		/// are never looked up against the wrong Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/weather/WeatherSearch", typeof (WeatherSearch));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Both threshold members read this same peer-members object, so the class handle and the
		/// managed type they report both describe WeatherSearch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected WeatherSearch (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.services.weather']/interface[@name='WeatherSearch.OnWeatherSearchListener']"
		[Register ("com/amap/api/services/weather/WeatherSearch$OnWeatherSearchListener", "", "Com.Amap.Api.Services.Weather.WeatherSearch.IOnWeatherSearchListenerInvoker")]
		public partial interface IOnWeatherSearchListener : IJavaObject, IJavaPeerable {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.weather']/class[@name='WeatherSearchQuery']"
	[global::Android.Runtime.Register ("com/amap/api/services/weather/WeatherSearchQuery", DoNotGenerateAcw=true)]
	public partial class WeatherSearchQuery : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/weather/WeatherSearchQuery", typeof (WeatherSearchQuery));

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

		protected WeatherSearchQuery (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

}
