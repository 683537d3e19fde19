/*
 * Binds a Java map UI-settings interface into C#, so code can switch gestures, controls, the
 * compass and the logo on a Java object and set logo and zoom placement. Every method and every
 * property accessor carries a Register attribute. The attribute gives the Java method name, its
 * JNI signature and a connector on IUiSettingsInvoker in Shared.Droid.QualaZo. Calls made from C#
 * reach Java through that invoker, and when a managed class implements this interface, Java
 * reaches it through the named connectors. The interface declares no fields, so all state lives in
 * the implementing object and each property read asks that object again.
 */
using Android.Runtime;
using Com.Autonavi.Amap.Mapcore.Interfaces;
using Java.Interop;
using System;

namespace Com.Autonavi.Amap.Mapcore.Interfaces
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IUiSettings']"
	[Register("com/autonavi/amap/mapcore/interfaces/IUiSettings", "", "Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker")]
	public interface IUiSettings : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IUiSettings']/method[@name='getLogoMarginRate' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register("getLogoMarginRate", "(I)F", "GetGetLogoMarginRate_IHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
		float GetLogoMarginRate(int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IUiSettings']/method[@name='requestRefreshLogo' and count(parameter)=0]"
		[Register("requestRefreshLogo", "()V", "GetRequestRefreshLogoHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
		void RequestRefreshLogo();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IUiSettings']/method[@name='setAllGesturesEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register("setAllGesturesEnabled", "(Z)V", "GetSetAllGesturesEnabled_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
		void SetAllGesturesEnabled(bool p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IUiSettings']/method[@name='setLogoBottomMargin' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register("setLogoBottomMargin", "(I)V", "GetSetLogoBottomMargin_IHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
		void SetLogoBottomMargin(int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IUiSettings']/method[@name='setLogoLeftMargin' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register("setLogoLeftMargin", "(I)V", "GetSetLogoLeftMargin_IHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
		void SetLogoLeftMargin(int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IUiSettings']/method[@name='setLogoMarginRate' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='float']]"
		[Register("setLogoMarginRate", "(IF)V", "GetSetLogoMarginRate_IFHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
		void SetLogoMarginRate(int p0, float p1);

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IUiSettings']/property[@name='CompassEnabled']"
		bool CompassEnabled
		{
			// Java names boolean getters with an is prefix, so the C# property CompassEnabled maps
			// to isCompassEnabled, and "()Z" means no arguments and a Java boolean result. Getter
			// and setter are registered separately, so either one can stop resolving on its own if
			// its Java name or signature changes.
			[Register("isCompassEnabled", "()Z", "GetIsCompassEnabledHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			get;
			// "(Z)V" takes one Java boolean and returns void. The handler string names a connector
			// method on IUiSettingsInvoker in the Shared.Droid.QualaZo assembly, so renaming that
			// type or moving it to another assembly breaks the registration.
			[Register("setCompassEnabled", "(Z)V", "GetSetCompassEnabled_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			set;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IUiSettings']/property[@name='GestureScaleByMapCenter']"
		bool GestureScaleByMapCenter
		{
			// Read side of the flag, bound to isGestureScaleByMapCenter with "()Z"; the value
			// comes from the implementing object on each read, with no copy kept in this
			// interface.
			[Register("isGestureScaleByMapCenter", "()Z", "GetIsGestureScaleByMapCenterHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			get;
			// Write side, bound to setGestureScaleByMapCenter; "(Z)V" takes one Java boolean and
			// returns nothing, so the setter reports no success or failure back to C#.
			[Register("setGestureScaleByMapCenter", "(Z)V", "GetSetGestureScaleByMapCenter_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			set;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IUiSettings']/property[@name='IndoorSwitchEnabled']"
		bool IndoorSwitchEnabled
		{
			// Bound to isIndoorSwitchEnabled; if the Java class has no method of exactly that name
			// with no arguments and a boolean result, the lookup fails at run time rather than
			// when C# is compiled.
			[Register("isIndoorSwitchEnabled", "()Z", "GetIsIndoorSwitchEnabledHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			get;
			// Setter for the same flag through setIndoorSwitchEnabled with "(Z)V"; a C# bool
			// passes to Java as a JNI boolean.
			[Register("setIndoorSwitchEnabled", "(Z)V", "GetSetIndoorSwitchEnabled_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			set;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IUiSettings']/property[@name='LogoEnable']"
		bool LogoEnable
		{
			// Getter bound to isLogoEnable; the Java name in the attribute, not the C# property
			// name, is what links this accessor to Java.
			[Register("isLogoEnable", "()Z", "GetIsLogoEnableHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			get;
			// Setter through setLogoEnable with "(Z)V"; the _Z suffix on the connector name
			// matches the single boolean parameter.
			[Register("setLogoEnable", "(Z)V", "GetSetLogoEnable_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			set;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IUiSettings']/property[@name='LogoPosition']"
		int LogoPosition
		{
			// "()I" returns a Java int, which is a 32-bit signed value like C# int, so no
			// conversion or range check happens here and the value comes back unchanged.
			[Register("getLogoPosition", "()I", "GetGetLogoPositionHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			get;
			// Setter through setLogoPosition with "(I)V"; this interface checks no range, so any
			// int, negatives included, is passed to Java as it is.
			[Register("setLogoPosition", "(I)V", "GetSetLogoPosition_IHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			set;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IUiSettings']/property[@name='MyLocationButtonEnabled']"
		bool MyLocationButtonEnabled
		{
			// Bound to isMyLocationButtonEnabled with "()Z".
			[Register("isMyLocationButtonEnabled", "()Z", "GetIsMyLocationButtonEnabledHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			get;
			// Bound to setMyLocationButtonEnabled; its connector follows the same _Z naming as the
			// other boolean setters here.
			[Register("setMyLocationButtonEnabled", "(Z)V", "GetSetMyLocationButtonEnabled_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			set;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IUiSettings']/property[@name='RotateGesturesEnabled']"
		bool RotateGesturesEnabled
		{
			// Per-gesture flag read through isRotateGesturesEnabled; SetAllGesturesEnabled above
			// is a separate Java method, and this interface does not define how a call to it shows
			// in this getter.
			[Register("isRotateGesturesEnabled", "()Z", "GetIsRotateGesturesEnabledHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			get;
			// Setter through setRotateGesturesEnabled with one Java boolean and a void result.
			[Register("setRotateGesturesEnabled", "(Z)V", "GetSetRotateGesturesEnabled_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			set;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IUiSettings']/property[@name='ScaleControlsEnabled']"
		bool ScaleControlsEnabled
		{
			// Getter bound to isScaleControlsEnabled with "()Z".
			[Register("isScaleControlsEnabled", "()Z", "GetIsScaleControlsEnabledHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			get;
			// Setter bound to setScaleControlsEnabled with "(Z)V".
			[Register("setScaleControlsEnabled", "(Z)V", "GetSetScaleControlsEnabled_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			set;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IUiSettings']/property[@name='ScrollGesturesEnabled']"
		bool ScrollGesturesEnabled
		{
			// Getter for the scroll-gesture flag through isScrollGesturesEnabled.
			[Register("isScrollGesturesEnabled", "()Z", "GetIsScrollGesturesEnabledHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			get;
			// Setter through setScrollGesturesEnabled; like the other setters, it returns nothing
			// to C#.
			[Register("setScrollGesturesEnabled", "(Z)V", "GetSetScrollGesturesEnabled_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			set;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IUiSettings']/property[@name='TiltGesturesEnabled']"
		bool TiltGesturesEnabled
		{
			// Getter for the tilt-gesture flag through isTiltGesturesEnabled.
			[Register("isTiltGesturesEnabled", "()Z", "GetIsTiltGesturesEnabledHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			get;
			// Setter through setTiltGesturesEnabled with "(Z)V".
			[Register("setTiltGesturesEnabled", "(Z)V", "GetSetTiltGesturesEnabled_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			set;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IUiSettings']/property[@name='ZoomControlsEnabled']"
		bool ZoomControlsEnabled
		{
			// Getter bound to isZoomControlsEnabled; this flag is distinct from
			// ZoomGesturesEnabled below, and each has its own Java methods.
			[Register("isZoomControlsEnabled", "()Z", "GetIsZoomControlsEnabledHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			get;
			// Setter bound to setZoomControlsEnabled with "(Z)V".
			[Register("setZoomControlsEnabled", "(Z)V", "GetSetZoomControlsEnabled_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			set;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IUiSettings']/property[@name='ZoomGesturesEnabled']"
		bool ZoomGesturesEnabled
		{
			// Getter bound to isZoomGesturesEnabled with "()Z".
			[Register("isZoomGesturesEnabled", "()Z", "GetIsZoomGesturesEnabledHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			get;
			// Setter bound to setZoomGesturesEnabled with "(Z)V".
			[Register("setZoomGesturesEnabled", "(Z)V", "GetSetZoomGesturesEnabled_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			set;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IUiSettings']/property[@name='ZoomInByScreenCenter']"
		bool ZoomInByScreenCenter
		{
			// Getter bound to isZoomInByScreenCenter with "()Z".
			[Register("isZoomInByScreenCenter", "()Z", "GetIsZoomInByScreenCenterHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			get;
			// Setter bound to setZoomInByScreenCenter with "(Z)V".
			[Register("setZoomInByScreenCenter", "(Z)V", "GetSetZoomInByScreenCenter_ZHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			set;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.amap.mapcore.interfaces']/interface[@name='IUiSettings']/property[@name='ZoomPosition']"
		int ZoomPosition
		{
			// Returns a Java int through getZoomPosition; as with LogoPosition, the value passes
			// through without any mapping in C#.
			[Register("getZoomPosition", "()I", "GetGetZoomPositionHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			get;
			// Setter through setZoomPosition with "(I)V"; no range is checked before the int
			// reaches Java.
			[Register("setZoomPosition", "(I)V", "GetSetZoomPosition_IHandler:Com.Autonavi.Amap.Mapcore.Interfaces.IUiSettingsInvoker, Shared.Droid.QualaZo")]
			set;
		}
	}
}
