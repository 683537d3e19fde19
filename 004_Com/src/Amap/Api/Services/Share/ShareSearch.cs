/*
 * Lets C# code use a Java share-search class and the small Java types that go with it. Each
 * synchronous search method sends a query object's JNI handle to the Java method of the same name
 * and turns the Java string it returns into a C# string. Each Asyn variant calls a void Java
 * method instead. The six events share one listener object: it is installed through
 * SetOnShareSearchListener on the first subscription and removed once no handler is left, and it
 * turns Java callbacks into EventArgs raised with this ShareSearch as sender. Static n_ methods
 * and their cached delegates route calls made from Java into managed overrides.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Services.Share {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.services.share']/class[@name='ShareSearch']"
	[global::Android.Runtime.Register ("com/amap/api/services/share/ShareSearch", DoNotGenerateAcw=true)]
	public class ShareSearch : global::Java.Lang.Object {

		/// <summary>
		/// Each Register name ties the constant to the Java static field of the same name. The
		/// values are plain ints, and the three families reuse numbers: BusComfortable,
		/// DrivingAvoidCongestion and NaviAvoidCongestion are all 4, so a value from the wrong
		/// family still compiles and reaches a query constructor's int argument unchanged. Being
		/// const, each value is copied into any assembly that uses it at that assembly's build
		/// time, so changing a number here also means rebuilding those callers.
		/// </summary>
		[global::Android.Runtime.Register ("BusComfortable")]
		public const int BusComfortable = (int) 4;

		[global::Android.Runtime.Register ("BusDefault")]
		public const int BusDefault = (int) 0;

		[global::Android.Runtime.Register ("BusLeaseChange")]
		public const int BusLeaseChange = (int) 2;

		[global::Android.Runtime.Register ("BusLeaseWalk")]
		public const int BusLeaseWalk = (int) 3;

		[global::Android.Runtime.Register ("BusNoSubway")]
		public const int BusNoSubway = (int) 5;

		[global::Android.Runtime.Register ("BusSaveMoney")]
		public const int BusSaveMoney = (int) 1;

		/// <summary>
		/// The Driving values cover 0 through 8 with no gaps, as do the Navi values below; the Bus
		/// values cover 0 through 5.
		/// </summary>
		[global::Android.Runtime.Register ("DrivingAvoidCongestion")]
		public const int DrivingAvoidCongestion = (int) 4;

		[global::Android.Runtime.Register ("DrivingDefault")]
		public const int DrivingDefault = (int) 0;

		[global::Android.Runtime.Register ("DrivingNoHighWay")]
		public const int DrivingNoHighWay = (int) 3;

		[global::Android.Runtime.Register ("DrivingNoHighWayAvoidCongestion")]
		public const int DrivingNoHighWayAvoidCongestion = (int) 6;

		[global::Android.Runtime.Register ("DrivingNoHighWaySaveMoney")]
		public const int DrivingNoHighWaySaveMoney = (int) 5;

		[global::Android.Runtime.Register ("DrivingNoHighWaySaveMoneyAvoidCongestion")]
		public const int DrivingNoHighWaySaveMoneyAvoidCongestion = (int) 8;

		[global::Android.Runtime.Register ("DrivingSaveMoney")]
		public const int DrivingSaveMoney = (int) 1;

		[global::Android.Runtime.Register ("DrivingSaveMoneyAvoidCongestion")]
		public const int DrivingSaveMoneyAvoidCongestion = (int) 7;

		[global::Android.Runtime.Register ("DrivingShortDistance")]
		public const int DrivingShortDistance = (int) 2;

		/// <summary>
		/// The Navi family repeats the Driving numbers name for name. For example,
		/// NaviNoHighWaySaveMoney and DrivingNoHighWaySaveMoney are both 5, and both
		/// SaveMoneyAvoidCongestion forms are 7. An int read back from a query therefore cannot by
		/// itself tell which family it was chosen from.
		/// </summary>
		[global::Android.Runtime.Register ("NaviAvoidCongestion")]
		public const int NaviAvoidCongestion = (int) 4;

		[global::Android.Runtime.Register ("NaviDefault")]
		public const int NaviDefault = (int) 0;

		[global::Android.Runtime.Register ("NaviNoHighWay")]
		public const int NaviNoHighWay = (int) 3;

		[global::Android.Runtime.Register ("NaviNoHighWayAvoidCongestion")]
		public const int NaviNoHighWayAvoidCongestion = (int) 6;

		[global::Android.Runtime.Register ("NaviNoHighWaySaveMoney")]
		public const int NaviNoHighWaySaveMoney = (int) 5;

		[global::Android.Runtime.Register ("NaviNoHighWaySaveMoneyAvoidCongestion")]
		public const int NaviNoHighWaySaveMoneyAvoidCongestion = (int) 8;

		[global::Android.Runtime.Register ("NaviSaveMoney")]
		public const int NaviSaveMoney = (int) 1;

		[global::Android.Runtime.Register ("NaviSaveMoneyAvoidCongestion")]
		public const int NaviSaveMoneyAvoidCongestion = (int) 7;

		[global::Android.Runtime.Register ("NaviShortDistance")]
		public const int NaviShortDistance = (int) 2;
		/// <summary>
		/// Each static field caches the delegate built by its matching Get...Handler method below.
		/// It starts null and is filled on first use. Because the delegate stays in a static field
		/// for as long as the type is loaded, native code that was given a pointer to it never ends
		/// up pointing at a delegate the garbage collector has reclaimed.
		/// </summary>
		static Delegate cb_searchBusRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareBusRouteQuery_;
		static Delegate cb_searchBusRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareBusRouteQuery_;
		static Delegate cb_searchDrivingRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareDrivingRouteQuery_;
		static Delegate cb_searchDrivingRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareDrivingRouteQuery_;
		static Delegate cb_searchLocationShareUrl_Lcom_amap_api_services_core_LatLonSharePoint_;
		static Delegate cb_searchLocationShareUrlAsyn_Lcom_amap_api_services_core_LatLonSharePoint_;
		static Delegate cb_searchNaviShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareNaviQuery_;
		static Delegate cb_searchNaviShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareNaviQuery_;
		static Delegate cb_searchPoiShareUrl_Lcom_amap_api_services_core_PoiItem_;
		static Delegate cb_searchPoiShareUrlAsyn_Lcom_amap_api_services_core_PoiItem_;
		static Delegate cb_searchWalkRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareWalkRouteQuery_;
		static Delegate cb_searchWalkRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareWalkRouteQuery_;
		static Delegate cb_setOnShareSearchListener_Lcom_amap_api_services_share_ShareSearch_OnShareSearchListener_;
	#pragma warning disable 0169
		/// <summary>
		/// This handler getter is named by the third argument of the Register attribute on
		/// SearchBusRouteShareUrl. The runtime calls it when it registers native methods for a
		/// managed subclass that overrides that method, so that a call made from Java reaches the
		/// override. The null check means the delegate is normally built only once. If two threads
		/// race here, each may build one, and the last write is kept; both wrap the same static
		/// method.
		/// </summary>
		static Delegate GetSearchBusRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareBusRouteQuery_Handler ()
		{
			// The cast picks a delegate type whose shape matches n_SearchBusRouteShareUrl:
			// environment pointer, object handle and one argument handle in, one handle out. A
			// cast to a type of any other shape would fail to compile against that method.
			if (cb_searchBusRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareBusRouteQuery_ == null)
				cb_searchBusRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareBusRouteQuery_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SearchBusRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareBusRouteQuery_);
			return cb_searchBusRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareBusRouteQuery_;
		}

		/// <summary>
		/// Entry point for a Java call to searchBusRouteShareUrl on an object whose managed peer is
		/// a subclass. It finds the managed peer for native__this, wraps native_p0 (a zero handle
		/// gives null), calls the virtual C# method so any override runs, and returns the result as
		/// a Java string. DoNotTransfer is used because the incoming references belong to the JNI
		/// caller and must not be released here.
		/// </summary>
		static IntPtr n_SearchBusRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareBusRouteQuery_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Share.ShareSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Services.Share.ShareSearch.ShareBusRouteQuery? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.ShareBusRouteQuery> (native_p0, JniHandleOwnership.DoNotTransfer);
			string? __ret = __this.SearchBusRouteShareUrl (p0);
			// NewString creates a new local reference, which becomes the value returned to the
			// Java caller. From this point the JNI frame of that caller owns it, so it is not
			// deleted here.
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Synchronous bridge: the query's handle goes to Java, and the Java string result comes
		/// back as a C# string. A zero result handle becomes null. Being virtual, this method can
		/// be overridden, and through n_SearchBusRouteShareUrl such an override also receives calls
		/// that start on the Java side.
		/// </summary>
		[global::Android.Runtime.Register ("searchBusRouteShareUrl", "(Lcom/amap/api/services/share/ShareSearch$ShareBusRouteQuery;)Ljava/lang/String;", "GetSearchBusRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareBusRouteQuery_Handler")]
		public unsafe virtual string? SearchBusRouteShareUrl (global::Com.Amap.Api.Services.Share.ShareSearch.ShareBusRouteQuery? p0)
		{
			// The key is the Java method name and its JNI signature joined by a dot. _members
			// resolves the method ID under this key and caches it. The key must match the Java
			// method exactly, or the lookup fails at run time rather than at build time.
			const string __id = "searchBusRouteShareUrl.(Lcom/amap/api/services/share/ShareSearch$ShareBusRouteQuery;)Ljava/lang/String;";
			try {
				// The argument block is allocated on the stack for this call only, with one slot
				// per Java parameter, so the call makes no heap allocation for its arguments.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null query becomes a zero handle, which Java receives as null. The cast to
				// Java.Lang.Object only selects which Handle member is read. The other search
				// methods read p0.Handle directly, and since every query type here derives from
				// Java.Lang.Object, both forms read the same handle.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The call dispatches virtually when this object is exactly the bound type. For a
				// managed subclass it calls the bound Java class's method non-virtually, so an
				// override that calls base does not loop back into itself through Java.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef lets GetString delete the returned local reference once the
				// text is copied, so repeated calls do not build up local references in the
				// current JNI frame. A zero handle yields null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the managed query reachable until the JNI call has returned. Without it,
				// the collector could finalize p0 in the middle of the call and release the Java
				// object whose raw handle is still sitting in __args.
				global::System.GC.KeepAlive (p0);
			}
		}

#pragma warning disable 0169
		static Delegate GetSearchBusRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareBusRouteQuery_Handler ()
		{
			if (cb_searchBusRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareBusRouteQuery_ == null)
				cb_searchBusRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareBusRouteQuery_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SearchBusRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareBusRouteQuery_);
			return cb_searchBusRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareBusRouteQuery_;
		}

		/// <summary>
		/// Same route as n_SearchBusRouteShareUrl, but for the void Java method, so nothing is
		/// converted back for the Java caller.
		/// </summary>
		static void n_SearchBusRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareBusRouteQuery_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Share.ShareSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Services.Share.ShareSearch.ShareBusRouteQuery? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.ShareBusRouteQuery> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SearchBusRouteShareUrlAsyn (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Void counterpart of SearchBusRouteShareUrl. The call is built the same way, but there is
		/// no return value to convert. The only path in this code that carries a string and an int
		/// back to C# without a return value is the listener installed through
		/// SetOnShareSearchListener.
		/// </summary>
		[global::Android.Runtime.Register ("searchBusRouteShareUrlAsyn", "(Lcom/amap/api/services/share/ShareSearch$ShareBusRouteQuery;)V", "GetSearchBusRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareBusRouteQuery_Handler")]
		public unsafe virtual void SearchBusRouteShareUrlAsyn (global::Com.Amap.Api.Services.Share.ShareSearch.ShareBusRouteQuery? p0)
		{
			const string __id = "searchBusRouteShareUrlAsyn.(Lcom/amap/api/services/share/ShareSearch$ShareBusRouteQuery;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				// InvokeVirtualVoidMethod makes the same choice between virtual and non-virtual
				// dispatch as the object-returning call in SearchBusRouteShareUrl.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

#pragma warning disable 0169
		static Delegate GetSearchDrivingRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareDrivingRouteQuery_Handler ()
		{
			if (cb_searchDrivingRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareDrivingRouteQuery_ == null)
				cb_searchDrivingRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareDrivingRouteQuery_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SearchDrivingRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareDrivingRouteQuery_);
			return cb_searchDrivingRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareDrivingRouteQuery_;
		}

		static IntPtr n_SearchDrivingRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareDrivingRouteQuery_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Share.ShareSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Services.Share.ShareSearch.ShareDrivingRouteQuery? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.ShareDrivingRouteQuery> (native_p0, JniHandleOwnership.DoNotTransfer);
			string? __ret = __this.SearchDrivingRouteShareUrl (p0);
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Same steps as SearchBusRouteShareUrl, taking a ShareDrivingRouteQuery and calling
		/// searchDrivingRouteShareUrl. Only the key string and the argument type differ.
		/// </summary>
		[global::Android.Runtime.Register ("searchDrivingRouteShareUrl", "(Lcom/amap/api/services/share/ShareSearch$ShareDrivingRouteQuery;)Ljava/lang/String;", "GetSearchDrivingRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareDrivingRouteQuery_Handler")]
		public unsafe virtual string? SearchDrivingRouteShareUrl (global::Com.Amap.Api.Services.Share.ShareSearch.ShareDrivingRouteQuery? p0)
		{
			const string __id = "searchDrivingRouteShareUrl.(Lcom/amap/api/services/share/ShareSearch$ShareDrivingRouteQuery;)Ljava/lang/String;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

#pragma warning disable 0169
		static Delegate GetSearchDrivingRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareDrivingRouteQuery_Handler ()
		{
			if (cb_searchDrivingRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareDrivingRouteQuery_ == null)
				cb_searchDrivingRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareDrivingRouteQuery_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SearchDrivingRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareDrivingRouteQuery_);
			return cb_searchDrivingRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareDrivingRouteQuery_;
		}

		static void n_SearchDrivingRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareDrivingRouteQuery_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Share.ShareSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Services.Share.ShareSearch.ShareDrivingRouteQuery? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.ShareDrivingRouteQuery> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SearchDrivingRouteShareUrlAsyn (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Void driving variant. Its n_ entry point above converts the incoming handle to
		/// ShareDrivingRouteQuery before calling this method, so an override always receives that
		/// type or null.
		/// </summary>
		[global::Android.Runtime.Register ("searchDrivingRouteShareUrlAsyn", "(Lcom/amap/api/services/share/ShareSearch$ShareDrivingRouteQuery;)V", "GetSearchDrivingRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareDrivingRouteQuery_Handler")]
		public unsafe virtual void SearchDrivingRouteShareUrlAsyn (global::Com.Amap.Api.Services.Share.ShareSearch.ShareDrivingRouteQuery? p0)
		{
			const string __id = "searchDrivingRouteShareUrlAsyn.(Lcom/amap/api/services/share/ShareSearch$ShareDrivingRouteQuery;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

#pragma warning disable 0169
		static Delegate GetSearchLocationShareUrl_Lcom_amap_api_services_core_LatLonSharePoint_Handler ()
		{
			if (cb_searchLocationShareUrl_Lcom_amap_api_services_core_LatLonSharePoint_ == null)
				cb_searchLocationShareUrl_Lcom_amap_api_services_core_LatLonSharePoint_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SearchLocationShareUrl_Lcom_amap_api_services_core_LatLonSharePoint_);
			return cb_searchLocationShareUrl_Lcom_amap_api_services_core_LatLonSharePoint_;
		}

		static IntPtr n_SearchLocationShareUrl_Lcom_amap_api_services_core_LatLonSharePoint_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Share.ShareSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Services.Core.LatLonSharePoint? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Core.LatLonSharePoint> (native_p0, JniHandleOwnership.DoNotTransfer);
			string? __ret = __this.SearchLocationShareUrl (p0);
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// The location variant takes a LatLonSharePoint from the core namespace instead of a query
		/// built on ShareFromAndTo. The marshalling steps, the key format and the KeepAlive are the
		/// same as for the route methods.
		/// </summary>
		[global::Android.Runtime.Register ("searchLocationShareUrl", "(Lcom/amap/api/services/core/LatLonSharePoint;)Ljava/lang/String;", "GetSearchLocationShareUrl_Lcom_amap_api_services_core_LatLonSharePoint_Handler")]
		public unsafe virtual string? SearchLocationShareUrl (global::Com.Amap.Api.Services.Core.LatLonSharePoint? p0)
		{
			const string __id = "searchLocationShareUrl.(Lcom/amap/api/services/core/LatLonSharePoint;)Ljava/lang/String;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

#pragma warning disable 0169
		static Delegate GetSearchLocationShareUrlAsyn_Lcom_amap_api_services_core_LatLonSharePoint_Handler ()
		{
			if (cb_searchLocationShareUrlAsyn_Lcom_amap_api_services_core_LatLonSharePoint_ == null)
				cb_searchLocationShareUrlAsyn_Lcom_amap_api_services_core_LatLonSharePoint_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SearchLocationShareUrlAsyn_Lcom_amap_api_services_core_LatLonSharePoint_);
			return cb_searchLocationShareUrlAsyn_Lcom_amap_api_services_core_LatLonSharePoint_;
		}

		static void n_SearchLocationShareUrlAsyn_Lcom_amap_api_services_core_LatLonSharePoint_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Share.ShareSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Services.Core.LatLonSharePoint? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Core.LatLonSharePoint> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SearchLocationShareUrlAsyn (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Void location variant. Like the other Asyn methods, it returns before any result string
		/// exists on the C# side.
		/// </summary>
		[global::Android.Runtime.Register ("searchLocationShareUrlAsyn", "(Lcom/amap/api/services/core/LatLonSharePoint;)V", "GetSearchLocationShareUrlAsyn_Lcom_amap_api_services_core_LatLonSharePoint_Handler")]
		public unsafe virtual void SearchLocationShareUrlAsyn (global::Com.Amap.Api.Services.Core.LatLonSharePoint? p0)
		{
			const string __id = "searchLocationShareUrlAsyn.(Lcom/amap/api/services/core/LatLonSharePoint;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

#pragma warning disable 0169
		static Delegate GetSearchNaviShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareNaviQuery_Handler ()
		{
			if (cb_searchNaviShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareNaviQuery_ == null)
				cb_searchNaviShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareNaviQuery_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SearchNaviShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareNaviQuery_);
			return cb_searchNaviShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareNaviQuery_;
		}

		static IntPtr n_SearchNaviShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareNaviQuery_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Share.ShareSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Services.Share.ShareSearch.ShareNaviQuery? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.ShareNaviQuery> (native_p0, JniHandleOwnership.DoNotTransfer);
			string? __ret = __this.SearchNaviShareUrl (p0);
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// The navigation variant takes a ShareNaviQuery, whose int mode is read through NaviMode
		/// rather than a Bus, Driving or Walk getter.
		/// </summary>
		[global::Android.Runtime.Register ("searchNaviShareUrl", "(Lcom/amap/api/services/share/ShareSearch$ShareNaviQuery;)Ljava/lang/String;", "GetSearchNaviShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareNaviQuery_Handler")]
		public unsafe virtual string? SearchNaviShareUrl (global::Com.Amap.Api.Services.Share.ShareSearch.ShareNaviQuery? p0)
		{
			const string __id = "searchNaviShareUrl.(Lcom/amap/api/services/share/ShareSearch$ShareNaviQuery;)Ljava/lang/String;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

#pragma warning disable 0169
		static Delegate GetSearchNaviShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareNaviQuery_Handler ()
		{
			if (cb_searchNaviShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareNaviQuery_ == null)
				cb_searchNaviShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareNaviQuery_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SearchNaviShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareNaviQuery_);
			return cb_searchNaviShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareNaviQuery_;
		}

		static void n_SearchNaviShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareNaviQuery_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Share.ShareSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Services.Share.ShareSearch.ShareNaviQuery? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.ShareNaviQuery> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SearchNaviShareUrlAsyn (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Void navigation variant, reached from Java through n_SearchNaviShareUrlAsyn when a
		/// managed subclass overrides it.
		/// </summary>
		[global::Android.Runtime.Register ("searchNaviShareUrlAsyn", "(Lcom/amap/api/services/share/ShareSearch$ShareNaviQuery;)V", "GetSearchNaviShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareNaviQuery_Handler")]
		public unsafe virtual void SearchNaviShareUrlAsyn (global::Com.Amap.Api.Services.Share.ShareSearch.ShareNaviQuery? p0)
		{
			const string __id = "searchNaviShareUrlAsyn.(Lcom/amap/api/services/share/ShareSearch$ShareNaviQuery;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

#pragma warning disable 0169
		static Delegate GetSearchPoiShareUrl_Lcom_amap_api_services_core_PoiItem_Handler ()
		{
			if (cb_searchPoiShareUrl_Lcom_amap_api_services_core_PoiItem_ == null)
				cb_searchPoiShareUrl_Lcom_amap_api_services_core_PoiItem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SearchPoiShareUrl_Lcom_amap_api_services_core_PoiItem_);
			return cb_searchPoiShareUrl_Lcom_amap_api_services_core_PoiItem_;
		}

		static IntPtr n_SearchPoiShareUrl_Lcom_amap_api_services_core_PoiItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Share.ShareSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Services.Core.PoiItem? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Core.PoiItem> (native_p0, JniHandleOwnership.DoNotTransfer);
			string? __ret = __this.SearchPoiShareUrl (p0);
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// The POI variant takes a PoiItem from the core namespace. A null item is sent to Java as
		/// a zero handle like every other argument here, and any check on it happens on the Java
		/// side.
		/// </summary>
		[global::Android.Runtime.Register ("searchPoiShareUrl", "(Lcom/amap/api/services/core/PoiItem;)Ljava/lang/String;", "GetSearchPoiShareUrl_Lcom_amap_api_services_core_PoiItem_Handler")]
		public unsafe virtual string? SearchPoiShareUrl (global::Com.Amap.Api.Services.Core.PoiItem? p0)
		{
			const string __id = "searchPoiShareUrl.(Lcom/amap/api/services/core/PoiItem;)Ljava/lang/String;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

#pragma warning disable 0169
		static Delegate GetSearchPoiShareUrlAsyn_Lcom_amap_api_services_core_PoiItem_Handler ()
		{
			if (cb_searchPoiShareUrlAsyn_Lcom_amap_api_services_core_PoiItem_ == null)
				cb_searchPoiShareUrlAsyn_Lcom_amap_api_services_core_PoiItem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SearchPoiShareUrlAsyn_Lcom_amap_api_services_core_PoiItem_);
			return cb_searchPoiShareUrlAsyn_Lcom_amap_api_services_core_PoiItem_;
		}

		static void n_SearchPoiShareUrlAsyn_Lcom_amap_api_services_core_PoiItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Share.ShareSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Services.Core.PoiItem? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Core.PoiItem> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SearchPoiShareUrlAsyn (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Void POI variant, with the same single-argument block and KeepAlive as the other void
		/// calls.
		/// </summary>
		[global::Android.Runtime.Register ("searchPoiShareUrlAsyn", "(Lcom/amap/api/services/core/PoiItem;)V", "GetSearchPoiShareUrlAsyn_Lcom_amap_api_services_core_PoiItem_Handler")]
		public unsafe virtual void SearchPoiShareUrlAsyn (global::Com.Amap.Api.Services.Core.PoiItem? p0)
		{
			const string __id = "searchPoiShareUrlAsyn.(Lcom/amap/api/services/core/PoiItem;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

#pragma warning disable 0169
		static Delegate GetSearchWalkRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareWalkRouteQuery_Handler ()
		{
			if (cb_searchWalkRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareWalkRouteQuery_ == null)
				cb_searchWalkRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareWalkRouteQuery_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SearchWalkRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareWalkRouteQuery_);
			return cb_searchWalkRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareWalkRouteQuery_;
		}

		static IntPtr n_SearchWalkRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareWalkRouteQuery_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Share.ShareSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Services.Share.ShareSearch.ShareWalkRouteQuery? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.ShareWalkRouteQuery> (native_p0, JniHandleOwnership.DoNotTransfer);
			string? __ret = __this.SearchWalkRouteShareUrl (p0);
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// The walking variant takes a ShareWalkRouteQuery, whose mode is read through WalkMode. No
		/// WalkXxx constants are declared in this class.
		/// </summary>
		[global::Android.Runtime.Register ("searchWalkRouteShareUrl", "(Lcom/amap/api/services/share/ShareSearch$ShareWalkRouteQuery;)Ljava/lang/String;", "GetSearchWalkRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareWalkRouteQuery_Handler")]
		public unsafe virtual string? SearchWalkRouteShareUrl (global::Com.Amap.Api.Services.Share.ShareSearch.ShareWalkRouteQuery? p0)
		{
			const string __id = "searchWalkRouteShareUrl.(Lcom/amap/api/services/share/ShareSearch$ShareWalkRouteQuery;)Ljava/lang/String;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

#pragma warning disable 0169
		static Delegate GetSearchWalkRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareWalkRouteQuery_Handler ()
		{
			if (cb_searchWalkRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareWalkRouteQuery_ == null)
				cb_searchWalkRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareWalkRouteQuery_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SearchWalkRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareWalkRouteQuery_);
			return cb_searchWalkRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareWalkRouteQuery_;
		}

		static void n_SearchWalkRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareWalkRouteQuery_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Share.ShareSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Services.Share.ShareSearch.ShareWalkRouteQuery? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.ShareWalkRouteQuery> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SearchWalkRouteShareUrlAsyn (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Void walking variant, the last of the six synchronous and void pairs.
		/// </summary>
		[global::Android.Runtime.Register ("searchWalkRouteShareUrlAsyn", "(Lcom/amap/api/services/share/ShareSearch$ShareWalkRouteQuery;)V", "GetSearchWalkRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareWalkRouteQuery_Handler")]
		public unsafe virtual void SearchWalkRouteShareUrlAsyn (global::Com.Amap.Api.Services.Share.ShareSearch.ShareWalkRouteQuery? p0)
		{
			const string __id = "searchWalkRouteShareUrlAsyn.(Lcom/amap/api/services/share/ShareSearch$ShareWalkRouteQuery;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler getter for setOnShareSearchListener. It uses the same void, one-argument
		/// delegate shape as the Asyn methods, since the Java setter also takes one object and
		/// returns nothing.
		/// </summary>
		static Delegate GetSetOnShareSearchListener_Lcom_amap_api_services_share_ShareSearch_OnShareSearchListener_Handler ()
		{
			if (cb_setOnShareSearchListener_Lcom_amap_api_services_share_ShareSearch_OnShareSearchListener_ == null)
				cb_setOnShareSearchListener_Lcom_amap_api_services_share_ShareSearch_OnShareSearchListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnShareSearchListener_Lcom_amap_api_services_share_ShareSearch_OnShareSearchListener_);
			return cb_setOnShareSearchListener_Lcom_amap_api_services_share_ShareSearch_OnShareSearchListener_;
		}

		static void n_SetOnShareSearchListener_Lcom_amap_api_services_share_ShareSearch_OnShareSearchListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Services.Share.ShareSearch __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts native_p0 to the listener interface. An object created by
			// IOnShareSearchListenerImplementor maps back to that managed implementor, while a
			// listener written in Java is wrapped by IOnShareSearchListenerInvoker, the type named
			// in the interface's Register attribute.
			global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnShareSearchListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Installs p0 as the Java object's listener, sending null as a zero handle. The six events
		/// below install and remove their shared implementor through this same virtual method, so
		/// direct calls and event subscriptions both end up at the one Java setter.
		/// </summary>
		[global::Android.Runtime.Register ("setOnShareSearchListener", "(Lcom/amap/api/services/share/ShareSearch$OnShareSearchListener;)V", "GetSetOnShareSearchListener_Lcom_amap_api_services_share_ShareSearch_OnShareSearchListener_Handler")]
		public unsafe virtual void SetOnShareSearchListener (global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener? p0)
		{
			const string __id = "setOnShareSearchListener.(Lcom/amap/api/services/share/ShareSearch$OnShareSearchListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// p0 is typed as the interface, so it is cast to Java.Lang.Object to read its
				// handle. An object that implements the interface without deriving from
				// Java.Lang.Object makes this cast throw InvalidCastException before any JNI call
				// is made.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Weak reference to the one implementor shared by all six events below. EventHelper sets
		/// it when a handler is added and no live implementor is held, and clears it when removal
		/// leaves the implementor empty. Because the reference is weak, this field alone does not
		/// keep the implementor alive.
		/// </summary>
		global::System.WeakReference? weak_implementor_SetOnShareSearchListener;
		public event global::System.EventHandler<BusRouteShareUrlSearchedEventArgs>? BusRouteShareUrlSearched {
			add {
				// When the weak reference holds no live implementor, EventHelper creates one with
				// __CreateIOnShareSearchListenerImplementor, passes it to SetOnShareSearchListener
				// and stores it weakly. It then adds the handler to the implementor's bus-route
				// delegate. Later subscriptions, to this event or any of the other five, reuse
				// that implementor, so only one Java listener is installed.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener, global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListenerImplementor> (
						ref weak_implementor_SetOnShareSearchListener,
						__CreateIOnShareSearchListenerImplementor,
						SetOnShareSearchListener,
						__h => __h.OnBusRouteShareUrlSearchedHandler += value);
			}
			remove {
				// Removal takes the handler off the implementor. When __IsEmpty then reports that
				// all six delegates are null, EventHelper calls SetOnShareSearchListener(null) and
				// drops the implementor. Removing a handler that was never added leaves the
				// delegate unchanged, so the listener stays installed.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener, global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListenerImplementor> (
						ref weak_implementor_SetOnShareSearchListener,
						global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListenerImplementor.__IsEmpty,
						v => SetOnShareSearchListener (null),
						__h => __h.OnBusRouteShareUrlSearchedHandler -= value);
			}
		}

		/// <summary>
		/// Same add and remove route as BusRouteShareUrlSearched; only the implementor delegate it
		/// edits differs. For example, subscribe here and to PoiShareUrlSearched, then unsubscribe
		/// from this event: __IsEmpty is false because the POI delegate is still set, so the Java
		/// listener stays installed.
		/// </summary>
		public event global::System.EventHandler<DrivingRouteShareUrlSearchedEventArgs>? DrivingRouteShareUrlSearched {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener, global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListenerImplementor> (
						ref weak_implementor_SetOnShareSearchListener,
						__CreateIOnShareSearchListenerImplementor,
						SetOnShareSearchListener,
						__h => __h.OnDrivingRouteShareUrlSearchedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener, global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListenerImplementor> (
						ref weak_implementor_SetOnShareSearchListener,
						global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListenerImplementor.__IsEmpty,
						v => SetOnShareSearchListener (null),
						__h => __h.OnDrivingRouteShareUrlSearchedHandler -= value);
			}
		}

		/// <summary>
		/// Location event, sharing weak_implementor_SetOnShareSearchListener with the other five
		/// events. Subscribing here after any other event already has a handler does not call
		/// SetOnShareSearchListener again.
		/// </summary>
		public event global::System.EventHandler<LocationShareUrlSearchedEventArgs>? LocationShareUrlSearched {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener, global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListenerImplementor> (
						ref weak_implementor_SetOnShareSearchListener,
						__CreateIOnShareSearchListenerImplementor,
						SetOnShareSearchListener,
						__h => __h.OnLocationShareUrlSearchedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener, global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListenerImplementor> (
						ref weak_implementor_SetOnShareSearchListener,
						global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListenerImplementor.__IsEmpty,
						v => SetOnShareSearchListener (null),
						__h => __h.OnLocationShareUrlSearchedHandler -= value);
			}
		}

		/// <summary>
		/// Navigation event. Its removal lambda ignores the argument v and always installs null, so
		/// the Java side is left with no listener once the shared implementor is empty.
		/// </summary>
		public event global::System.EventHandler<NaviShareUrlSearchedEventArgs>? NaviShareUrlSearched {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener, global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListenerImplementor> (
						ref weak_implementor_SetOnShareSearchListener,
						__CreateIOnShareSearchListenerImplementor,
						SetOnShareSearchListener,
						__h => __h.OnNaviShareUrlSearchedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener, global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListenerImplementor> (
						ref weak_implementor_SetOnShareSearchListener,
						global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListenerImplementor.__IsEmpty,
						v => SetOnShareSearchListener (null),
						__h => __h.OnNaviShareUrlSearchedHandler -= value);
			}
		}

		/// <summary>
		/// POI event. Handlers run on whatever thread the Java callback arrives on, because the
		/// implementor invokes them directly with no dispatching of its own.
		/// </summary>
		public event global::System.EventHandler<PoiShareUrlSearchedEventArgs>? PoiShareUrlSearched {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener, global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListenerImplementor> (
						ref weak_implementor_SetOnShareSearchListener,
						__CreateIOnShareSearchListenerImplementor,
						SetOnShareSearchListener,
						__h => __h.OnPoiShareUrlSearchedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener, global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListenerImplementor> (
						ref weak_implementor_SetOnShareSearchListener,
						global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListenerImplementor.__IsEmpty,
						v => SetOnShareSearchListener (null),
						__h => __h.OnPoiShareUrlSearchedHandler -= value);
			}
		}

		/// <summary>
		/// Walking event, the last of the six that feed into the same implementor and the same
		/// __IsEmpty check.
		/// </summary>
		public event global::System.EventHandler<WalkRouteShareUrlSearchedEventArgs>? WalkRouteShareUrlSearched {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener, global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListenerImplementor> (
						ref weak_implementor_SetOnShareSearchListener,
						__CreateIOnShareSearchListenerImplementor,
						SetOnShareSearchListener,
						__h => __h.OnWalkRouteShareUrlSearchedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener, global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListenerImplementor> (
						ref weak_implementor_SetOnShareSearchListener,
						global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListenerImplementor.__IsEmpty,
						v => SetOnShareSearchListener (null),
						__h => __h.OnWalkRouteShareUrlSearchedHandler -= value);
			}
		}

		/// <summary>
		/// Factory handed to EventHelper. It passes this ShareSearch as the sender, so every event
		/// raised through the implementor reports the instance that installed it.
		/// </summary>
		global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListenerImplementor __CreateIOnShareSearchListenerImplementor ()
		{
			return new global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListenerImplementor (this);
		}

		/// <summary>
		/// Binding table for the Java class. It resolves the class once and caches method IDs under
		/// the name-and-signature keys used by every call in this type. Because it is static, all
		/// ShareSearch instances share these lookups.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/share/ShareSearch", typeof (ShareSearch));

		/// <summary>
		/// Handle of the bound Java class, taken from the shared _members table. It is valid as
		/// long as the table holds its class reference.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points the base class at this type's binding table, so inherited helpers use the same
		/// cached class and method IDs.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base class which Java class and managed type
		/// this wrapper stands for. The base uses them to decide whether a call should dispatch
		/// virtually or go straight to this class's own Java method.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object, such as one returned from a Java
		/// call. transfer states whether the wrapper takes over the reference it is given.
		/// </summary>
		protected ShareSearch (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amap.api.services.share']/class[@name='ShareSearch']/constructor[@name='ShareSearch' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe ShareSearch (global::Android.Content.Context? p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle here means the runtime has already bound this instance to a Java
			// object, as happens when Java itself constructs a managed subclass. In that case this
			// constructor must not create a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Creation is split into two steps. StartCreateInstance makes the Java object (for
				// a managed subclass it only allocates it), SetHandle binds it to this instance,
				// and FinishCreateInstance runs the Java constructor if it has not run yet.
				// Binding first lets a callback made during Java construction find this managed
				// instance.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			} finally {
				// Keeps the context wrapper alive until both creation steps have used its raw
				// handle.
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Holds the two callback arguments unchanged: P0 is the string and P1 the int passed to
		/// onBusRouteShareUrlSearched. Nothing in this code checks or interprets either value.
		/// </summary>
		public class BusRouteShareUrlSearchedEventArgs : global::System.EventArgs {

			public BusRouteShareUrlSearchedEventArgs (string? p0, int p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			string? p0;
			public string P0 {
				// The ! only silences the compiler's nullable warning and does no check, so a null
				// string passed from Java comes back from P0 as null. Handlers need to test it
				// before use.
				get { return p0!; }
			}

			int p1;
			public int P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// Same layout as BusRouteShareUrlSearchedEventArgs, for the driving callback. A new
		/// instance is created for each callback, so a handler may keep it without it being
		/// overwritten later.
		/// </summary>
		public class DrivingRouteShareUrlSearchedEventArgs : global::System.EventArgs {

			public DrivingRouteShareUrlSearchedEventArgs (string? p0, int p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			string? p0;
			public string P0 {
				get { return p0!; }
			}

			int p1;
			public int P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// Same layout, for the location callback. The int is passed through as P1 with no mapping
		/// to any constant in this class.
		/// </summary>
		public class LocationShareUrlSearchedEventArgs : global::System.EventArgs {

			public LocationShareUrlSearchedEventArgs (string? p0, int p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			string? p0;
			public string P0 {
				get { return p0!; }
			}

			int p1;
			public int P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// Same layout, for the navigation callback.
		/// </summary>
		public class NaviShareUrlSearchedEventArgs : global::System.EventArgs {

			public NaviShareUrlSearchedEventArgs (string? p0, int p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			string? p0;
			public string P0 {
				get { return p0!; }
			}

			int p1;
			public int P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// Same layout, for the POI callback.
		/// </summary>
		public class PoiShareUrlSearchedEventArgs : global::System.EventArgs {

			public PoiShareUrlSearchedEventArgs (string? p0, int p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			string? p0;
			public string P0 {
				get { return p0!; }
			}

			int p1;
			public int P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// Same layout, for the walking callback.
		/// </summary>
		public class WalkRouteShareUrlSearchedEventArgs : global::System.EventArgs {

			public WalkRouteShareUrlSearchedEventArgs (string? p0, int p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			string? p0;
			public string P0 {
				get { return p0!; }
			}

			int p1;
			public int P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// Managed object with a Java counterpart registered under the mono/... name, so Java code
		/// holding it as an OnShareSearchListener calls into these C# methods. Each callback raises
		/// its matching delegate with the stored sender; a callback whose delegate is null does
		/// nothing.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/amap/api/services/share/ShareSearch_OnShareSearchListenerImplementor")]
		internal sealed class IOnShareSearchListenerImplementor : global::Java.Lang.Object, global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener {

			/// <summary>
			/// The object reported as sender for every event.
			/// __CreateIOnShareSearchListenerImplementor sets it to the owning ShareSearch.
			/// </summary>
			object sender;

			/// <summary>
			/// The base constructor receives the new Java object from StartCreateInstance and takes
			/// over its local reference. FinishCreateInstance then runs the Java no-argument
			/// constructor on that same handle before sender is stored.
			/// </summary>
			public IOnShareSearchListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/amap/api/services/share/ShareSearch_OnShareSearchListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

			public global::System.EventHandler<BusRouteShareUrlSearchedEventArgs>? OnBusRouteShareUrlSearchedHandler;
			public void OnBusRouteShareUrlSearched (string? p0, int p1)
			{
				// The delegate is copied to a local first, so a handler removed on another thread
				// between the null test and the call cannot turn the call into a null dereference.
				// Every handler subscribed at the moment of the copy still runs.
				var __h = OnBusRouteShareUrlSearchedHandler;
				if (__h != null)
					__h (sender, new BusRouteShareUrlSearchedEventArgs (p0, p1));
			}

			public global::System.EventHandler<DrivingRouteShareUrlSearchedEventArgs>? OnDrivingRouteShareUrlSearchedHandler;
			public void OnDrivingRouteShareUrlSearched (string? p0, int p1)
			{
				// Same copy-then-invoke steps as OnBusRouteShareUrlSearched, raising the driving
				// delegate with a new DrivingRouteShareUrlSearchedEventArgs.
				var __h = OnDrivingRouteShareUrlSearchedHandler;
				if (__h != null)
					__h (sender, new DrivingRouteShareUrlSearchedEventArgs (p0, p1));
			}

			public global::System.EventHandler<LocationShareUrlSearchedEventArgs>? OnLocationShareUrlSearchedHandler;
			public void OnLocationShareUrlSearched (string? p0, int p1)
			{
				var __h = OnLocationShareUrlSearchedHandler;
				if (__h != null)
					__h (sender, new LocationShareUrlSearchedEventArgs (p0, p1));
			}

			public global::System.EventHandler<NaviShareUrlSearchedEventArgs>? OnNaviShareUrlSearchedHandler;
			public void OnNaviShareUrlSearched (string? p0, int p1)
			{
				var __h = OnNaviShareUrlSearchedHandler;
				if (__h != null)
					__h (sender, new NaviShareUrlSearchedEventArgs (p0, p1));
			}

			public global::System.EventHandler<PoiShareUrlSearchedEventArgs>? OnPoiShareUrlSearchedHandler;
			public void OnPoiShareUrlSearched (string? p0, int p1)
			{
				var __h = OnPoiShareUrlSearchedHandler;
				if (__h != null)
					__h (sender, new PoiShareUrlSearchedEventArgs (p0, p1));
			}

			public global::System.EventHandler<WalkRouteShareUrlSearchedEventArgs>? OnWalkRouteShareUrlSearchedHandler;
			public void OnWalkRouteShareUrlSearched (string? p0, int p1)
			{
				var __h = OnWalkRouteShareUrlSearchedHandler;
				if (__h != null)
					__h (sender, new WalkRouteShareUrlSearchedEventArgs (p0, p1));
			}

			/// <summary>
			/// EventHelper's test for whether the implementor can be uninstalled. It returns true
			/// only when all six delegates are null. For example, with one POI handler left it
			/// returns false; after that handler is removed, all six are null and the Java listener
			/// is cleared.
			/// </summary>
			internal static bool __IsEmpty (IOnShareSearchListenerImplementor value)
			{
				return
					value.OnBusRouteShareUrlSearchedHandler == null &&
					value.OnDrivingRouteShareUrlSearchedHandler == null &&
					value.OnLocationShareUrlSearchedHandler == null &&
					value.OnNaviShareUrlSearchedHandler == null &&
					value.OnPoiShareUrlSearchedHandler == null &&
					value.OnWalkRouteShareUrlSearchedHandler == null;
			}
		}

		/// <summary>
		/// Wraps a Java object that implements OnShareSearchListener but was not created by this
		/// code, so C# can call its methods. The interface's Register attribute names this type,
		/// and that is how the runtime knows to use it for such objects.
		/// </summary>
		[global::Android.Runtime.Register ("com/amap/api/services/share/ShareSearch$OnShareSearchListener", DoNotGenerateAcw=true)]
		internal class IOnShareSearchListenerInvoker : global::Java.Lang.Object, IOnShareSearchListener {

			/// <summary>
			/// Table for the Java interface type itself. Validate uses it for the instance check,
			/// while the calls below go through class_ref instead.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/share/ShareSearch$OnShareSearchListener", typeof (IOnShareSearchListenerInvoker));

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// The runtime class of the wrapped object, held as a global reference, not the
			/// interface class. Method IDs are looked up on it, so the object's own implementation
			/// is found.
			/// </summary>
			IntPtr class_ref;

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Returns the managed wrapper registered for handle, or creates one, typed as the
			/// interface. transfer decides whether the given reference is released.
			/// </summary>
			public static IOnShareSearchListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnShareSearchListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor takes the handle, so an object that does not
			/// implement the interface is rejected with InvalidCastException naming its actual
			/// class. Without this check, a wrapper would be built whose calls could only fail
			/// later.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.amap.api.services.share.ShareSearch.OnShareSearchListener"));
				return handle;
			}

			/// <summary>
			/// Releases the global class reference taken in the constructor, then zeroes it so a
			/// second Dispose does not delete it twice, and only then lets the base release the
			/// wrapped object.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IOnShareSearchListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference. It is promoted to a global one so it
				// stays valid after this JNI frame ends, and the local is deleted at once so it
				// does not keep occupying a local-reference slot.
				IntPtr __class = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (__class);
				JNIEnv.DeleteLocalRef (__class);
			}

			static Delegate cb_onBusRouteShareUrlSearched_Ljava_lang_String_I;
			#pragma warning disable 0169
			/// <summary>
			/// Used when a managed class implements IOnShareSearchListener. The interface method's
			/// Register attribute names this getter on the invoker type, so Java calls to that
			/// implementation arrive through n_OnBusRouteShareUrlSearched.
			/// </summary>
			static Delegate GetOnBusRouteShareUrlSearched_Ljava_lang_String_IHandler ()
			{
				if (cb_onBusRouteShareUrlSearched_Ljava_lang_String_I == null)
					cb_onBusRouteShareUrlSearched_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_OnBusRouteShareUrlSearched_Ljava_lang_String_I);
				return cb_onBusRouteShareUrlSearched_Ljava_lang_String_I;
			}

			static void n_OnBusRouteShareUrlSearched_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The string is copied with DoNotTransfer because its local reference belongs to
				// the JNI caller. The ! does no check, so a null Java string still arrives as
				// null.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
				__this.OnBusRouteShareUrlSearched (p0, p1);
			}
			#pragma warning restore 0169

			/// <summary>
			/// Method ID cached per invoker instance and filled from class_ref on the first call.
			/// It stays valid while that global class reference is held, which ends at Dispose.
			/// </summary>
			IntPtr id_onBusRouteShareUrlSearched_Ljava_lang_String_I;
			public unsafe void OnBusRouteShareUrlSearched (string? p0, int p1)
			{
				if (id_onBusRouteShareUrlSearched_Ljava_lang_String_I == IntPtr.Zero)
					id_onBusRouteShareUrlSearched_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "onBusRouteShareUrlSearched", "(Ljava/lang/String;I)V");
				// Each call creates a local reference for the string, passes it with the int in a
				// two-slot stack array, and deletes it after the Java method returns, so repeated
				// calls do not accumulate local references.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_onBusRouteShareUrlSearched_Ljava_lang_String_I, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}

			static Delegate cb_onDrivingRouteShareUrlSearched_Ljava_lang_String_I;
			#pragma warning disable 0169
			static Delegate GetOnDrivingRouteShareUrlSearched_Ljava_lang_String_IHandler ()
			{
				if (cb_onDrivingRouteShareUrlSearched_Ljava_lang_String_I == null)
					cb_onDrivingRouteShareUrlSearched_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_OnDrivingRouteShareUrlSearched_Ljava_lang_String_I);
				return cb_onDrivingRouteShareUrlSearched_Ljava_lang_String_I;
			}

			static void n_OnDrivingRouteShareUrlSearched_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
				__this.OnDrivingRouteShareUrlSearched (p0, p1);
			}
			#pragma warning restore 0169

			IntPtr id_onDrivingRouteShareUrlSearched_Ljava_lang_String_I;
			/// <summary>
			/// Same steps as OnBusRouteShareUrlSearched, with the driving method name. All six
			/// callbacks share the signature (Ljava/lang/String;I)V, so the name string is the only
			/// thing that selects which Java method runs.
			/// </summary>
			public unsafe void OnDrivingRouteShareUrlSearched (string? p0, int p1)
			{
				if (id_onDrivingRouteShareUrlSearched_Ljava_lang_String_I == IntPtr.Zero)
					id_onDrivingRouteShareUrlSearched_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "onDrivingRouteShareUrlSearched", "(Ljava/lang/String;I)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_onDrivingRouteShareUrlSearched_Ljava_lang_String_I, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}

			static Delegate cb_onLocationShareUrlSearched_Ljava_lang_String_I;
			#pragma warning disable 0169
			static Delegate GetOnLocationShareUrlSearched_Ljava_lang_String_IHandler ()
			{
				if (cb_onLocationShareUrlSearched_Ljava_lang_String_I == null)
					cb_onLocationShareUrlSearched_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_OnLocationShareUrlSearched_Ljava_lang_String_I);
				return cb_onLocationShareUrlSearched_Ljava_lang_String_I;
			}

			static void n_OnLocationShareUrlSearched_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
				__this.OnLocationShareUrlSearched (p0, p1);
			}
			#pragma warning restore 0169

			IntPtr id_onLocationShareUrlSearched_Ljava_lang_String_I;
			/// <summary>
			/// Location callback into Java. Its method ID is cached in its own field, separate from
			/// the other five.
			/// </summary>
			public unsafe void OnLocationShareUrlSearched (string? p0, int p1)
			{
				if (id_onLocationShareUrlSearched_Ljava_lang_String_I == IntPtr.Zero)
					id_onLocationShareUrlSearched_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "onLocationShareUrlSearched", "(Ljava/lang/String;I)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_onLocationShareUrlSearched_Ljava_lang_String_I, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}

			static Delegate cb_onNaviShareUrlSearched_Ljava_lang_String_I;
			#pragma warning disable 0169
			static Delegate GetOnNaviShareUrlSearched_Ljava_lang_String_IHandler ()
			{
				if (cb_onNaviShareUrlSearched_Ljava_lang_String_I == null)
					cb_onNaviShareUrlSearched_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_OnNaviShareUrlSearched_Ljava_lang_String_I);
				return cb_onNaviShareUrlSearched_Ljava_lang_String_I;
			}

			static void n_OnNaviShareUrlSearched_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
				__this.OnNaviShareUrlSearched (p0, p1);
			}
			#pragma warning restore 0169

			IntPtr id_onNaviShareUrlSearched_Ljava_lang_String_I;
			/// <summary>
			/// Navigation callback into Java, following the same steps: look up the ID once, create
			/// the string, call, then delete the string reference.
			/// </summary>
			public unsafe void OnNaviShareUrlSearched (string? p0, int p1)
			{
				if (id_onNaviShareUrlSearched_Ljava_lang_String_I == IntPtr.Zero)
					id_onNaviShareUrlSearched_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "onNaviShareUrlSearched", "(Ljava/lang/String;I)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_onNaviShareUrlSearched_Ljava_lang_String_I, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}

			static Delegate cb_onPoiShareUrlSearched_Ljava_lang_String_I;
			#pragma warning disable 0169
			static Delegate GetOnPoiShareUrlSearched_Ljava_lang_String_IHandler ()
			{
				if (cb_onPoiShareUrlSearched_Ljava_lang_String_I == null)
					cb_onPoiShareUrlSearched_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_OnPoiShareUrlSearched_Ljava_lang_String_I);
				return cb_onPoiShareUrlSearched_Ljava_lang_String_I;
			}

			static void n_OnPoiShareUrlSearched_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
				__this.OnPoiShareUrlSearched (p0, p1);
			}
			#pragma warning restore 0169

			IntPtr id_onPoiShareUrlSearched_Ljava_lang_String_I;
			/// <summary>
			/// POI callback into Java. It uses the same lazily looked-up ID and the same two-slot
			/// argument block.
			/// </summary>
			public unsafe void OnPoiShareUrlSearched (string? p0, int p1)
			{
				if (id_onPoiShareUrlSearched_Ljava_lang_String_I == IntPtr.Zero)
					id_onPoiShareUrlSearched_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "onPoiShareUrlSearched", "(Ljava/lang/String;I)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_onPoiShareUrlSearched_Ljava_lang_String_I, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}

			static Delegate cb_onWalkRouteShareUrlSearched_Ljava_lang_String_I;
			#pragma warning disable 0169
			static Delegate GetOnWalkRouteShareUrlSearched_Ljava_lang_String_IHandler ()
			{
				if (cb_onWalkRouteShareUrlSearched_Ljava_lang_String_I == null)
					cb_onWalkRouteShareUrlSearched_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_OnWalkRouteShareUrlSearched_Ljava_lang_String_I);
				return cb_onWalkRouteShareUrlSearched_Ljava_lang_String_I;
			}

			static void n_OnWalkRouteShareUrlSearched_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
				__this.OnWalkRouteShareUrlSearched (p0, p1);
			}
			#pragma warning restore 0169

			IntPtr id_onWalkRouteShareUrlSearched_Ljava_lang_String_I;
			/// <summary>
			/// Walking callback into Java, the last of the six forwarding methods on the invoker.
			/// </summary>
			public unsafe void OnWalkRouteShareUrlSearched (string? p0, int p1)
			{
				if (id_onWalkRouteShareUrlSearched_Ljava_lang_String_I == IntPtr.Zero)
					id_onWalkRouteShareUrlSearched_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "onWalkRouteShareUrlSearched", "(Ljava/lang/String;I)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_onWalkRouteShareUrlSearched_Ljava_lang_String_I, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}

		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.services.share']/class[@name='ShareSearch']/callback[@name='OnShareSearchListener']"
		[global::Android.Runtime.Register ("com/amap/api/services/share/ShareSearch$OnShareSearchListener", "", "Com.Amap.Api.Services.Share.ShareSearch/IOnShareSearchListenerInvoker")]
		public interface IOnShareSearchListener : IJavaObject, IDisposable, global::Java.Interop.IJavaPeerable {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.share']/class[@name='ShareSearch']/callback[@name='OnShareSearchListener']/method[@name='onBusRouteShareUrlSearched' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[global::Android.Runtime.Register ("onBusRouteShareUrlSearched", "(Ljava/lang/String;I)V", "GetOnBusRouteShareUrlSearched_Ljava_lang_String_IHandler:Com.Amap.Api.Services.Share.ShareSearch/IOnShareSearchListenerInvoker, Shared.Droid.QualaZo")]
			void OnBusRouteShareUrlSearched (string? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.share']/class[@name='ShareSearch']/callback[@name='OnShareSearchListener']/method[@name='onDrivingRouteShareUrlSearched' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[global::Android.Runtime.Register ("onDrivingRouteShareUrlSearched", "(Ljava/lang/String;I)V", "GetOnDrivingRouteShareUrlSearched_Ljava_lang_String_IHandler:Com.Amap.Api.Services.Share.ShareSearch/IOnShareSearchListenerInvoker, Shared.Droid.QualaZo")]
			void OnDrivingRouteShareUrlSearched (string? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.share']/class[@name='ShareSearch']/callback[@name='OnShareSearchListener']/method[@name='onLocationShareUrlSearched' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[global::Android.Runtime.Register ("onLocationShareUrlSearched", "(Ljava/lang/String;I)V", "GetOnLocationShareUrlSearched_Ljava_lang_String_IHandler:Com.Amap.Api.Services.Share.ShareSearch/IOnShareSearchListenerInvoker, Shared.Droid.QualaZo")]
			void OnLocationShareUrlSearched (string? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.share']/class[@name='ShareSearch']/callback[@name='OnShareSearchListener']/method[@name='onNaviShareUrlSearched' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[global::Android.Runtime.Register ("onNaviShareUrlSearched", "(Ljava/lang/String;I)V", "GetOnNaviShareUrlSearched_Ljava_lang_String_IHandler:Com.Amap.Api.Services.Share.ShareSearch/IOnShareSearchListenerInvoker, Shared.Droid.QualaZo")]
			void OnNaviShareUrlSearched (string? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.share']/class[@name='ShareSearch']/callback[@name='OnShareSearchListener']/method[@name='onPoiShareUrlSearched' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[global::Android.Runtime.Register ("onPoiShareUrlSearched", "(Ljava/lang/String;I)V", "GetOnPoiShareUrlSearched_Ljava_lang_String_IHandler:Com.Amap.Api.Services.Share.ShareSearch/IOnShareSearchListenerInvoker, Shared.Droid.QualaZo")]
			void OnPoiShareUrlSearched (string? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.share']/class[@name='ShareSearch']/callback[@name='OnShareSearchListener']/method[@name='onWalkRouteShareUrlSearched' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[global::Android.Runtime.Register ("onWalkRouteShareUrlSearched", "(Ljava/lang/String;I)V", "GetOnWalkRouteShareUrlSearched_Ljava_lang_String_IHandler:Com.Amap.Api.Services.Share.ShareSearch/IOnShareSearchListenerInvoker, Shared.Droid.QualaZo")]
			void OnWalkRouteShareUrlSearched (string? p0, int p1);

		}

		/// <summary>
		/// Wrapper for a Java query built from a ShareFromAndTo and an int mode. Its getters read
		/// both values back from Java on every access, so they show the Java object's state rather
		/// than a managed copy.
		/// </summary>
		[global::Android.Runtime.Register ("com/amap/api/services/share/ShareSearch$ShareBusRouteQuery", DoNotGenerateAcw=true)]
		public class ShareBusRouteQuery : global::Java.Lang.Object {

			static Delegate cb_getBusMode;
		#pragma warning disable 0169
			static Delegate GetGetBusModeHandler ()
			{
				if (cb_getBusMode == null)
					cb_getBusMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetBusMode);
				return cb_getBusMode;
			}

			/// <summary>
			/// Lets Java calls to getBusMode reach a managed override of BusMode. The int is
			/// returned to Java as is.
			/// </summary>
			static int n_GetBusMode (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Amap.Api.Services.Share.ShareSearch.ShareBusRouteQuery __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.ShareBusRouteQuery> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return __this.BusMode;
			}
		#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.share']/class[@name='ShareSearch']/class[@name='ShareBusRouteQuery']/method[@name='getBusMode' and count(parameter)=0]"
			public virtual unsafe int BusMode {
				// The Register attribute is placed on the getter because the Java method is
				// getBusMode; BusMode is its property form. There is no setter, so after
				// construction the mode can only be read.
				[global::Android.Runtime.Register ("getBusMode", "()I", "GetGetBusModeHandler")]
				get {
					const string __id = "getBusMode.()I";
					// The Java method takes no arguments, so null is passed instead of an argument
					// block.
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				}
			}

			static Delegate cb_getShareFromAndTo;
		#pragma warning disable 0169
			static Delegate GetGetShareFromAndToHandler ()
			{
				if (cb_getShareFromAndTo == null)
					cb_getShareFromAndTo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetShareFromAndTo);
				return cb_getShareFromAndTo;
			}

			static IntPtr n_GetShareFromAndTo (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Amap.Api.Services.Share.ShareSearch.ShareBusRouteQuery __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.ShareBusRouteQuery> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// ToLocalJniHandle hands Java a new local reference to the returned object. A null
				// property gives a zero handle, which Java sees as null.
				return JNIEnv.ToLocalJniHandle (__this.ShareFromAndTo);
			}
		#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.share']/class[@name='ShareSearch']/class[@name='ShareBusRouteQuery']/method[@name='getShareFromAndTo' and count(parameter)=0]"
			public virtual unsafe global::Com.Amap.Api.Services.Share.ShareSearch.ShareFromAndTo? ShareFromAndTo {
				[global::Android.Runtime.Register ("getShareFromAndTo", "()Lcom/amap/api/services/share/ShareSearch$ShareFromAndTo;", "GetGetShareFromAndToHandler")]
				get {
					const string __id = "getShareFromAndTo.()Lcom/amap/api/services/share/ShareSearch$ShareFromAndTo;";
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetObject with TransferLocalRef returns the managed wrapper already known
					// for that Java object if there is one, otherwise a new wrapper, and releases
					// the local reference. A zero handle yields null.
					return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.ShareFromAndTo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
			/// <summary>
			/// Binding table for this nested Java class. It is separate from ShareSearch._members,
			/// so its method IDs are resolved against the nested class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/share/ShareSearch$ShareBusRouteQuery", typeof (ShareBusRouteQuery));

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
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

			protected ShareBusRouteQuery (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amap.api.services.share']/class[@name='ShareSearch']/class[@name='ShareBusRouteQuery']/constructor[@name='ShareSearch.ShareBusRouteQuery' and count(parameter)=2 and parameter[1][@type='com.amap.api.services.share.ShareSearch.ShareFromAndTo'] and parameter[2][@type='int']]"
			[global::Android.Runtime.Register (".ctor", "(Lcom/amap/api/services/share/ShareSearch$ShareFromAndTo;I)V", "")]
			public unsafe ShareBusRouteQuery (global::Com.Amap.Api.Services.Share.ShareSearch.ShareFromAndTo? p0, int p1)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// As in the ShareSearch constructor, an already-bound handle means Java created
				// this object first, so no second Java object is made.
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					// The int mode goes to Java unchecked, so any value is accepted here,
					// including values outside the Bus constants.
					__args [1] = new JniArgumentValue (p1);
					var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/amap/api/services/share/ShareSearch$ShareFromAndTo;I)V", GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Lcom/amap/api/services/share/ShareSearch$ShareFromAndTo;I)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (p0);
				}
			}

		}

		/// <summary>
		/// Driving counterpart of ShareBusRouteQuery, with the same constructor shape and the same
		/// read-only getters.
		/// </summary>
		[global::Android.Runtime.Register ("com/amap/api/services/share/ShareSearch$ShareDrivingRouteQuery", DoNotGenerateAcw=true)]
		public class ShareDrivingRouteQuery : global::Java.Lang.Object {

			static Delegate cb_getDrivingMode;
		#pragma warning disable 0169
			static Delegate GetGetDrivingModeHandler ()
			{
				if (cb_getDrivingMode == null)
					cb_getDrivingMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetDrivingMode);
				return cb_getDrivingMode;
			}

			static int n_GetDrivingMode (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Amap.Api.Services.Share.ShareSearch.ShareDrivingRouteQuery __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.ShareDrivingRouteQuery> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return __this.DrivingMode;
			}
		#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.share']/class[@name='ShareSearch']/class[@name='ShareDrivingRouteQuery']/method[@name='getDrivingMode' and count(parameter)=0]"
			public virtual unsafe int DrivingMode {
				[global::Android.Runtime.Register ("getDrivingMode", "()I", "GetGetDrivingModeHandler")]
				get {
					const string __id = "getDrivingMode.()I";
					// Reads the mode from the Java object on every access; nothing is cached on
					// the managed side.
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				}
			}

			static Delegate cb_getShareFromAndTo;
		#pragma warning disable 0169
			static Delegate GetGetShareFromAndToHandler ()
			{
				if (cb_getShareFromAndTo == null)
					cb_getShareFromAndTo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetShareFromAndTo);
				return cb_getShareFromAndTo;
			}

			static IntPtr n_GetShareFromAndTo (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Amap.Api.Services.Share.ShareSearch.ShareDrivingRouteQuery __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.ShareDrivingRouteQuery> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.ShareFromAndTo);
			}
		#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.share']/class[@name='ShareSearch']/class[@name='ShareDrivingRouteQuery']/method[@name='getShareFromAndTo' and count(parameter)=0]"
			public virtual unsafe global::Com.Amap.Api.Services.Share.ShareSearch.ShareFromAndTo? ShareFromAndTo {
				[global::Android.Runtime.Register ("getShareFromAndTo", "()Lcom/amap/api/services/share/ShareSearch$ShareFromAndTo;", "GetGetShareFromAndToHandler")]
				get {
					const string __id = "getShareFromAndTo.()Lcom/amap/api/services/share/ShareSearch$ShareFromAndTo;";
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.ShareFromAndTo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/share/ShareSearch$ShareDrivingRouteQuery", typeof (ShareDrivingRouteQuery));

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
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

			protected ShareDrivingRouteQuery (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amap.api.services.share']/class[@name='ShareSearch']/class[@name='ShareDrivingRouteQuery']/constructor[@name='ShareSearch.ShareDrivingRouteQuery' and count(parameter)=2 and parameter[1][@type='com.amap.api.services.share.ShareSearch.ShareFromAndTo'] and parameter[2][@type='int']]"
			[global::Android.Runtime.Register (".ctor", "(Lcom/amap/api/services/share/ShareSearch$ShareFromAndTo;I)V", "")]
			public unsafe ShareDrivingRouteQuery (global::Com.Amap.Api.Services.Share.ShareSearch.ShareFromAndTo? p0, int p1)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					// The mode is passed unchecked, like the bus query's. The Driving constants, 0
					// through 8, are the values named for it in this class.
					__args [1] = new JniArgumentValue (p1);
					var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/amap/api/services/share/ShareSearch$ShareFromAndTo;I)V", GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Lcom/amap/api/services/share/ShareSearch$ShareFromAndTo;I)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (p0);
				}
			}

		}

		/// <summary>
		/// A start point and an end point, plus optional names. From and To have only getters and
		/// are set by the constructor, while FromName and ToName have getters and setters that go
		/// straight to Java.
		/// </summary>
		[global::Android.Runtime.Register ("com/amap/api/services/share/ShareSearch$ShareFromAndTo", DoNotGenerateAcw=true)]
		public class ShareFromAndTo : global::Java.Lang.Object {

			static Delegate cb_getFrom;
		#pragma warning disable 0169
			static Delegate GetGetFromHandler ()
			{
				if (cb_getFrom == null)
					cb_getFrom = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetFrom);
				return cb_getFrom;
			}

			static IntPtr n_GetFrom (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Amap.Api.Services.Share.ShareSearch.ShareFromAndTo __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.ShareFromAndTo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Returns a new local reference to the start point for the Java caller, or a zero
				// handle when From is null.
				return JNIEnv.ToLocalJniHandle (__this.From);
			}
		#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.share']/class[@name='ShareSearch']/class[@name='ShareFromAndTo']/method[@name='getFrom' and count(parameter)=0]"
			public virtual unsafe global::Com.Amap.Api.Services.Core.LatLonPoint? From {
				[global::Android.Runtime.Register ("getFrom", "()Lcom/amap/api/services/core/LatLonPoint;", "GetGetFromHandler")]
				get {
					const string __id = "getFrom.()Lcom/amap/api/services/core/LatLonPoint;";
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Core.LatLonPoint> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate cb_getFromName;
		#pragma warning disable 0169
			static Delegate GetGetFromNameHandler ()
			{
				if (cb_getFromName == null)
					cb_getFromName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetFromName);
				return cb_getFromName;
			}

			static IntPtr n_GetFromName (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Amap.Api.Services.Share.ShareSearch.ShareFromAndTo __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.ShareFromAndTo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// NewString creates the Java string that is returned to the Java caller, who then
				// owns that local reference.
				return JNIEnv.NewString (__this.FromName);
			}
		#pragma warning restore 0169

			static Delegate cb_setFromName_Ljava_lang_String_;
		#pragma warning disable 0169
			static Delegate GetSetFromName_Ljava_lang_String_Handler ()
			{
				if (cb_setFromName_Ljava_lang_String_ == null)
					cb_setFromName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetFromName_Ljava_lang_String_);
				return cb_setFromName_Ljava_lang_String_;
			}

			static void n_SetFromName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Amap.Api.Services.Share.ShareSearch.ShareFromAndTo __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.ShareFromAndTo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Assigning to the property rather than a field sends the value through the
				// virtual setter, so an override of FromName also sees Java-side calls to
				// setFromName.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
				__this.FromName = p0;
			}
		#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.share']/class[@name='ShareSearch']/class[@name='ShareFromAndTo']/method[@name='setFromName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			public virtual unsafe string? FromName {
				[global::Android.Runtime.Register ("getFromName", "()Ljava/lang/String;", "GetGetFromNameHandler")]
				get {
					const string __id = "getFromName.()Ljava/lang/String;";
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Each read makes a fresh Java call and copies the result. The local reference
					// is released by TransferLocalRef.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
				[global::Android.Runtime.Register ("setFromName", "(Ljava/lang/String;)V", "GetSetFromName_Ljava_lang_String_Handler")]
				set {
					const string __id = "setFromName.(Ljava/lang/String;)V";
					// The Java string is created before the try, and the finally deletes its local
					// reference even if the Java call throws, so the setter does not leave a
					// reference behind on failure.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JniArgumentValue* __args = stackalloc JniArgumentValue [1];
						__args [0] = new JniArgumentValue (native_value);
						_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static Delegate cb_getTo;
		#pragma warning disable 0169
			static Delegate GetGetToHandler ()
			{
				if (cb_getTo == null)
					cb_getTo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTo);
				return cb_getTo;
			}

			static IntPtr n_GetTo (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Amap.Api.Services.Share.ShareSearch.ShareFromAndTo __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.ShareFromAndTo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Returns the end point to a Java caller as a new local reference, mirroring
				// n_GetFrom.
				return JNIEnv.ToLocalJniHandle (__this.To);
			}
		#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.share']/class[@name='ShareSearch']/class[@name='ShareFromAndTo']/method[@name='getTo' and count(parameter)=0]"
			public virtual unsafe global::Com.Amap.Api.Services.Core.LatLonPoint? To {
				[global::Android.Runtime.Register ("getTo", "()Lcom/amap/api/services/core/LatLonPoint;", "GetGetToHandler")]
				get {
					const string __id = "getTo.()Lcom/amap/api/services/core/LatLonPoint;";
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Core.LatLonPoint> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate cb_getToName;
		#pragma warning disable 0169
			static Delegate GetGetToNameHandler ()
			{
				if (cb_getToName == null)
					cb_getToName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetToName);
				return cb_getToName;
			}

			static IntPtr n_GetToName (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Amap.Api.Services.Share.ShareSearch.ShareFromAndTo __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.ShareFromAndTo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.NewString (__this.ToName);
			}
		#pragma warning restore 0169

			static Delegate cb_setToName_Ljava_lang_String_;
		#pragma warning disable 0169
			static Delegate GetSetToName_Ljava_lang_String_Handler ()
			{
				if (cb_setToName_Ljava_lang_String_ == null)
					cb_setToName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetToName_Ljava_lang_String_);
				return cb_setToName_Ljava_lang_String_;
			}

			static void n_SetToName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Amap.Api.Services.Share.ShareSearch.ShareFromAndTo __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.ShareFromAndTo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// Routes a Java-side setToName through the virtual ToName setter, so an override
				// sees it.
				__this.ToName = p0;
			}
		#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.share']/class[@name='ShareSearch']/class[@name='ShareFromAndTo']/method[@name='setToName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			public virtual unsafe string? ToName {
				[global::Android.Runtime.Register ("getToName", "()Ljava/lang/String;", "GetGetToNameHandler")]
				get {
					const string __id = "getToName.()Ljava/lang/String;";
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
				[global::Android.Runtime.Register ("setToName", "(Ljava/lang/String;)V", "GetSetToName_Ljava_lang_String_Handler")]
				set {
					const string __id = "setToName.(Ljava/lang/String;)V";
					// Same create, call and delete sequence as the FromName setter. The local
					// reference lives only for the duration of this one call.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JniArgumentValue* __args = stackalloc JniArgumentValue [1];
						__args [0] = new JniArgumentValue (native_value);
						_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/share/ShareSearch$ShareFromAndTo", typeof (ShareFromAndTo));

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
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

			protected ShareFromAndTo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amap.api.services.share']/class[@name='ShareSearch']/class[@name='ShareFromAndTo']/constructor[@name='ShareSearch.ShareFromAndTo' and count(parameter)=2 and parameter[1][@type='com.amap.api.services.core.LatLonPoint'] and parameter[2][@type='com.amap.api.services.core.LatLonPoint']]"
			[global::Android.Runtime.Register (".ctor", "(Lcom/amap/api/services/core/LatLonPoint;Lcom/amap/api/services/core/LatLonPoint;)V", "")]
			public unsafe ShareFromAndTo (global::Com.Amap.Api.Services.Core.LatLonPoint? p0, global::Com.Amap.Api.Services.Core.LatLonPoint? p1)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					// Both points go to Java as handles, each zero when null, and the two
					// KeepAlive calls in the finally hold both managed points until construction
					// has finished.
					__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
					var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/amap/api/services/core/LatLonPoint;Lcom/amap/api/services/core/LatLonPoint;)V", GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Lcom/amap/api/services/core/LatLonPoint;Lcom/amap/api/services/core/LatLonPoint;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (p0);
					global::System.GC.KeepAlive (p1);
				}
			}

		}

		/// <summary>
		/// Navigation query. It exposes its point pair as FromAndTo, following the Java getter
		/// getFromAndTo, whereas the route queries use getShareFromAndTo. A maintainer copying code
		/// between these query types has to keep the two key strings distinct.
		/// </summary>
		[global::Android.Runtime.Register ("com/amap/api/services/share/ShareSearch$ShareNaviQuery", DoNotGenerateAcw=true)]
		public class ShareNaviQuery : global::Java.Lang.Object {

			static Delegate cb_getFromAndTo;
		#pragma warning disable 0169
			static Delegate GetGetFromAndToHandler ()
			{
				if (cb_getFromAndTo == null)
					cb_getFromAndTo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetFromAndTo);
				return cb_getFromAndTo;
			}

			static IntPtr n_GetFromAndTo (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Amap.Api.Services.Share.ShareSearch.ShareNaviQuery __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.ShareNaviQuery> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.FromAndTo);
			}
		#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.share']/class[@name='ShareSearch']/class[@name='ShareNaviQuery']/method[@name='getFromAndTo' and count(parameter)=0]"
			public virtual unsafe global::Com.Amap.Api.Services.Share.ShareSearch.ShareFromAndTo? FromAndTo {
				[global::Android.Runtime.Register ("getFromAndTo", "()Lcom/amap/api/services/share/ShareSearch$ShareFromAndTo;", "GetGetFromAndToHandler")]
				get {
					const string __id = "getFromAndTo.()Lcom/amap/api/services/share/ShareSearch$ShareFromAndTo;";
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.ShareFromAndTo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate cb_getNaviMode;
		#pragma warning disable 0169
			static Delegate GetGetNaviModeHandler ()
			{
				if (cb_getNaviMode == null)
					cb_getNaviMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetNaviMode);
				return cb_getNaviMode;
			}

			static int n_GetNaviMode (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Amap.Api.Services.Share.ShareSearch.ShareNaviQuery __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.ShareNaviQuery> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return __this.NaviMode;
			}
		#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.share']/class[@name='ShareSearch']/class[@name='ShareNaviQuery']/method[@name='getNaviMode' and count(parameter)=0]"
			public virtual unsafe int NaviMode {
				[global::Android.Runtime.Register ("getNaviMode", "()I", "GetGetNaviModeHandler")]
				get {
					const string __id = "getNaviMode.()I";
					// Reads the navigation mode from Java. The Navi constants cover 0 through 8,
					// but the value is not checked on either the way in or the way out.
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				}
			}
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/share/ShareSearch$ShareNaviQuery", typeof (ShareNaviQuery));

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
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

			protected ShareNaviQuery (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amap.api.services.share']/class[@name='ShareSearch']/class[@name='ShareNaviQuery']/constructor[@name='ShareSearch.ShareNaviQuery' and count(parameter)=2 and parameter[1][@type='com.amap.api.services.share.ShareSearch.ShareFromAndTo'] and parameter[2][@type='int']]"
			[global::Android.Runtime.Register (".ctor", "(Lcom/amap/api/services/share/ShareSearch$ShareFromAndTo;I)V", "")]
			public unsafe ShareNaviQuery (global::Com.Amap.Api.Services.Share.ShareSearch.ShareFromAndTo? p0, int p1)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					// The mode int is stored only on the Java side. NaviMode reads it back through
					// getNaviMode.
					__args [1] = new JniArgumentValue (p1);
					var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/amap/api/services/share/ShareSearch$ShareFromAndTo;I)V", GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Lcom/amap/api/services/share/ShareSearch$ShareFromAndTo;I)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (p0);
				}
			}

		}

		/// <summary>
		/// Walking query, with the same shape as the bus and driving queries: a ShareFromAndTo pair
		/// and an int read back through WalkMode.
		/// </summary>
		[global::Android.Runtime.Register ("com/amap/api/services/share/ShareSearch$ShareWalkRouteQuery", DoNotGenerateAcw=true)]
		public class ShareWalkRouteQuery : global::Java.Lang.Object {

			static Delegate cb_getShareFromAndTo;
		#pragma warning disable 0169
			static Delegate GetGetShareFromAndToHandler ()
			{
				if (cb_getShareFromAndTo == null)
					cb_getShareFromAndTo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetShareFromAndTo);
				return cb_getShareFromAndTo;
			}

			static IntPtr n_GetShareFromAndTo (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Amap.Api.Services.Share.ShareSearch.ShareWalkRouteQuery __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.ShareWalkRouteQuery> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.ShareFromAndTo);
			}
		#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.share']/class[@name='ShareSearch']/class[@name='ShareWalkRouteQuery']/method[@name='getShareFromAndTo' and count(parameter)=0]"
			public virtual unsafe global::Com.Amap.Api.Services.Share.ShareSearch.ShareFromAndTo? ShareFromAndTo {
				[global::Android.Runtime.Register ("getShareFromAndTo", "()Lcom/amap/api/services/share/ShareSearch$ShareFromAndTo;", "GetGetShareFromAndToHandler")]
				get {
					const string __id = "getShareFromAndTo.()Lcom/amap/api/services/share/ShareSearch$ShareFromAndTo;";
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.ShareFromAndTo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate cb_getWalkMode;
		#pragma warning disable 0169
			static Delegate GetGetWalkModeHandler ()
			{
				if (cb_getWalkMode == null)
					cb_getWalkMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetWalkMode);
				return cb_getWalkMode;
			}

			static int n_GetWalkMode (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Amap.Api.Services.Share.ShareSearch.ShareWalkRouteQuery __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Services.Share.ShareSearch.ShareWalkRouteQuery> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return __this.WalkMode;
			}
		#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.share']/class[@name='ShareSearch']/class[@name='ShareWalkRouteQuery']/method[@name='getWalkMode' and count(parameter)=0]"
			public virtual unsafe int WalkMode {
				[global::Android.Runtime.Register ("getWalkMode", "()I", "GetGetWalkModeHandler")]
				get {
					const string __id = "getWalkMode.()I";
					// Reads the walking mode from Java on each access. No constants for it are
					// declared in ShareSearch.
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				}
			}
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/services/share/ShareSearch$ShareWalkRouteQuery", typeof (ShareWalkRouteQuery));

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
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

			protected ShareWalkRouteQuery (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amap.api.services.share']/class[@name='ShareSearch']/class[@name='ShareWalkRouteQuery']/constructor[@name='ShareSearch.ShareWalkRouteQuery' and count(parameter)=2 and parameter[1][@type='com.amap.api.services.share.ShareSearch.ShareFromAndTo'] and parameter[2][@type='int']]"
			[global::Android.Runtime.Register (".ctor", "(Lcom/amap/api/services/share/ShareSearch$ShareFromAndTo;I)V", "")]
			public unsafe ShareWalkRouteQuery (global::Com.Amap.Api.Services.Share.ShareSearch.ShareFromAndTo? p0, int p1)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					__args [1] = new JniArgumentValue (p1);
					var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/amap/api/services/share/ShareSearch$ShareFromAndTo;I)V", GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Lcom/amap/api/services/share/ShareSearch$ShareFromAndTo;I)V", this, __args);
				} finally {
					// Only p0 needs KeepAlive, because the int argument is copied into the
					// argument block by value.
					global::System.GC.KeepAlive (p0);
				}
			}

		}
	}
}
