/*
 * Exposes a Java info-window object to C# as a set of reads plus three calls. SetInfoWindowOffset
 * and SetInfoWindowShown take arguments and return nothing, and CheckInBounds returns a boolean.
 * All other members are get-only properties for size, offsets, positions, anchor, bitmap,
 * rectangle and status flags. Each member is bound by Register to a Java method and to a connector
 * on IInfoWindowCalculateInvoker in Shared.Droid.QualaZo. The offset goes in through one two-int
 * call but is read back through the separate InfoWindowOffsetX and InfoWindowOffsetY getters.
 */
using Android.Runtime;
using Com.Autonavi.Base.Amap.Api.Mapcore;
using Java.Interop;
using System;

namespace Com.Autonavi.Base.Amap.Api.Mapcore
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']"
	[Register("com/autonavi/base/amap/api/mapcore/InfoWindowCalculate", "", "Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker")]
	public interface IInfoWindowCalculate : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/method[@name='checkInBounds' and count(parameter)=0]"
		[Register("checkInBounds", "()Z", "GetCheckInBoundsHandler:Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, Shared.Droid.QualaZo")]
		bool CheckInBounds();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/method[@name='setInfoWindowOffset' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register("setInfoWindowOffset", "(II)V", "GetSetInfoWindowOffset_IIHandler:Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, Shared.Droid.QualaZo")]
		void SetInfoWindowOffset(int p0, int p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/method[@name='setInfoWindowShown' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register("setInfoWindowShown", "(Z)V", "GetSetInfoWindowShown_ZHandler:Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, Shared.Droid.QualaZo")]
		void SetInfoWindowShown(bool p0);

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/property[@name='Anchor']"
		global::Com.Autonavi.Amap.Mapcore.IPoint Anchor
		{
			// Get-only, since no setter is registered; the signature returns an object of the Java
			// class com/autonavi/amap/mapcore/IPoint, surfaced as the C# IPoint type.
			[Register("getAnchor", "()Lcom/autonavi/amap/mapcore/IPoint;", "GetGetAnchorHandler:Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, Shared.Droid.QualaZo")]
			get;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/property[@name='BitmapDescriptor']"
		global::Com.Amap.Api.Maps.Model.BitmapDescriptor BitmapDescriptor
		{
			// Returns a Java BitmapDescriptor from com/amap/api/maps/model; RealPosition also
			// comes from that package, while Anchor and MapPosition come from com/autonavi
			// packages.
			[Register("getBitmapDescriptor", "()Lcom/amap/api/maps/model/BitmapDescriptor;", "GetGetBitmapDescriptorHandler:Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, Shared.Droid.QualaZo")]
			get;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/property[@name='Height']"
		int Height
		{
			// Height and Width are separate "()I" reads, so a caller that needs both makes two
			// Java calls.
			[Register("getHeight", "()I", "GetGetHeightHandler:Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, Shared.Droid.QualaZo")]
			get;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/property[@name='InfoWindowOffsetX']"
		int InfoWindowOffsetX
		{
			// X part of the offset, with no paired setter; offsets are written only through
			// SetInfoWindowOffset.
			[Register("getInfoWindowOffsetX", "()I", "GetGetInfoWindowOffsetXHandler:Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, Shared.Droid.QualaZo")]
			get;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/property[@name='InfoWindowOffsetY']"
		int InfoWindowOffsetY
		{
			// Y part of the offset, read as a Java int through getInfoWindowOffsetY.
			[Register("getInfoWindowOffsetY", "()I", "GetGetInfoWindowOffsetYHandler:Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, Shared.Droid.QualaZo")]
			get;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/property[@name='IsContains']"
		bool IsContains
		{
			// The C# name keeps the Is prefix because the Java method isContains is bound as a
			// property named IsContains.
			[Register("isContains", "()Z", "GetIsContainsHandler:Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, Shared.Droid.QualaZo")]
			get;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/property[@name='IsDestory']"
		bool IsDestory
		{
			// Bound to the Java method named isDestory; the attribute must carry that spelling
			// exactly, because the JNI lookup matches the name character for character.
			[Register("isDestory", "()Z", "GetIsDestoryHandler:Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, Shared.Droid.QualaZo")]
			get;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/property[@name='IsInfoWindowEnable']"
		bool IsInfoWindowEnable
		{
			// Read-only flag through isInfoWindowEnable with "()Z"; SetInfoWindowShown is a
			// separate Java method, and nothing here ties its argument to this value.
			[Register("isInfoWindowEnable", "()Z", "GetIsInfoWindowEnableHandler:Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, Shared.Droid.QualaZo")]
			get;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/property[@name='IsViewMode']"
		bool IsViewMode
		{
			// Read-only flag through isViewMode with "()Z".
			[Register("isViewMode", "()Z", "GetIsViewModeHandler:Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, Shared.Droid.QualaZo")]
			get;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/property[@name='MapPosition']"
		global::Com.Autonavi.Base.Amap.Mapcore.FPoint MapPosition
		{
			// Returns a com/autonavi/base/amap/mapcore FPoint, a different type from the IPoint
			// returned by Anchor, so C# cannot use the two positions in place of each other.
			[Register("getMapPosition", "()Lcom/autonavi/base/amap/mapcore/FPoint;", "GetGetMapPositionHandler:Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, Shared.Droid.QualaZo")]
			get;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/property[@name='RealInfoWindowOffsetX']"
		int RealInfoWindowOffsetX
		{
			// A separate Java getter from InfoWindowOffsetX; this interface does not define how
			// the two values relate.
			[Register("getRealInfoWindowOffsetX", "()I", "GetGetRealInfoWindowOffsetXHandler:Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, Shared.Droid.QualaZo")]
			get;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/property[@name='RealInfoWindowOffsetY']"
		int RealInfoWindowOffsetY
		{
			// Y counterpart of RealInfoWindowOffsetX, read through getRealInfoWindowOffsetY.
			[Register("getRealInfoWindowOffsetY", "()I", "GetGetRealInfoWindowOffsetYHandler:Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, Shared.Droid.QualaZo")]
			get;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/property[@name='RealPosition']"
		global::Com.Amap.Api.Maps.Model.LatLng RealPosition
		{
			// Returns a Java LatLng, unlike MapPosition, which returns an FPoint.
			[Register("getRealPosition", "()Lcom/amap/api/maps/model/LatLng;", "GetGetRealPositionHandler:Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, Shared.Droid.QualaZo")]
			get;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/property[@name='Rect']"
		global::Android.Graphics.Rect Rect
		{
			// Returns a Java android.graphics.Rect, surfaced as the C# Android.Graphics.Rect type.
			[Register("getRect", "()Landroid/graphics/Rect;", "GetGetRectHandler:Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, Shared.Droid.QualaZo")]
			get;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.autonavi.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/property[@name='Width']"
		int Width
		{
			// Width as a Java int; see Height for the separate-call note.
			[Register("getWidth", "()I", "GetGetWidthHandler:Com.Autonavi.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, Shared.Droid.QualaZo")]
			get;
		}
	}
}
